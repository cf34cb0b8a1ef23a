/*
 * Power-up pickup that chooses its kind when created: Awake draws 0 or 1, since the int range
 * leaves out 2, and sets double points or safe mode and the matching sprite, so powerupsprirte
 * needs at least two entries. Awake runs once per instance, so a pooled pickup keeps its kind each
 * time it is reused. Touching the player passes the kind and poweruplength to mangerpower and
 * deactivates the pickup.
 */
using System;
using UnityEngine;

public class powerups : MonoBehaviour
{
    public bool doublepoints;
    public bool safe;
    public float poweruplength;
    private mangerpower themangerpower;

    public Sprite[] powerupsprirte;
    // Start is called before the first frame update
    void Start()
    {
        themangerpower = FindObjectOfType<mangerpower>();
    }
    void Awake()
    {
        int selector = UnityEngine.Random.Range(0, 2);
        switch (selector)
        {
            case 0:
                doublepoints = true;
                break;
            case 1:
                safe = true;
                break;
        }
        GetComponent<SpriteRenderer>().sprite = powerupsprirte[selector];

    }
    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            themangerpower.activatepoerup(doublepoints, safe, poweruplength);
            gameObject.SetActive(false);

        }
    }
}
