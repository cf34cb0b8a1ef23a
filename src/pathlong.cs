/*
 * Moves a spawn marker forward in random steps and drops a pooled object at each stop. Whenever
 * the marker falls behind genartionpoint on x, it jumps 25 to 49 units, since the int Random.Range
 * leaves out its upper bound, and activates an object from NewPool at the new spot.
 */
using System;
using UnityEngine;

public class pathlong : MonoBehaviour
{
    public GameObject platform;
    public Transform genartionpoint;
    private float platformwidth;

    public NewPool theobjectpools1;
    

    // Start is called before the first frame update

    void Start()
    {
        platformwidth = platform.GetComponent<BoxCollider2D>().size.x;
    }
    // Update is called once per frame

    void Update()
    {
        if (transform.position.x < genartionpoint.position.x)
        {
            transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(25,50), transform.position.y, transform.position.z);

            GameObject newplatfrom = theobjectpools1.getpoll1();
            newplatfrom.transform.position = transform.position;
            newplatfrom.transform.rotation = transform.rotation;
            newplatfrom.SetActive(true);
        }
       }
}
