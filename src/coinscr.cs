/*
 * Coin pickup: when an object tagged Player touches it, it adds scoretogive through
 * scoreee.addscore, which may double it, plays the shared pickup sound and deactivates itself so
 * its pool can reuse it.
 */
using UnityEngine;

public class coinscr : MonoBehaviour
{
    public int scoretogive;
    public scoreee thescoreee;
    public AudioSource coins;
    void Awake()
    {
        thescoreee = FindObjectOfType<scoreee>();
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
            
            thescoreee.addscore(scoretogive);
        coins.Play();

            gameObject.SetActive(false);
        }
    }
}
