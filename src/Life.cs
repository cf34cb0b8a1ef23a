using UnityEngine;



/// <summary>
/// Health pickup that only plays the coin sound and hides itself; the health gain is applied in
/// plyrr's trigger handler.
/// </summary>
public class Life: MonoBehaviour
{
    public scoreee thescoreee;
    public AudioSource coins;
    // Start is called before the first frame update
    void Start()
    {
        thescoreee = FindObjectOfType<scoreee>();
        // Needs an object named "Pickup_Coin" with an AudioSource in the scene, or Find returns
        // null and this throws.
        coins = GameObject.Find("Pickup_Coin").GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            coins.Play();
            gameObject.SetActive(false);
        }
    }
}
