/*
 * Procedural platform generator that moves itself forward as a spawn cursor. Whenever it is behind
 * genartionpoint on x, it picks a random platform pool and a new height kept between its starting
 * y and maxheightpoint, then places a pooled platform. It then rolls separate percent chances for
 * a coin row through coingenertor, a spike on the platform and a power-up. mangerpower changes
 * spikethrresold while safe mode is active.
 */
using System;
using UnityEngine;

public class pth : MonoBehaviour
{
    public GameObject platform;
    public Transform genartionpoint;
    public float diastancebetwwen;
    private float platformwidth;

    public float distancemin;
    public float diasdtancemax;

    public int platformsselector;
    private float[] widths;
    public plloing[] theobjectpools;
    private float minheight;
    public Transform maxheightpoint;
    private float maxheight;
    public float maxheightchange;
    private float heightchange;

    private coingenertor thecoingenator;
    public float numcoinsthrresold;
    public float spikethrresold;
    public plloing spikepool;

    public float poweruphieght;
    public plloing poweuppool;
    public float poweruptheresold;

    // Start is called before the first frame update
    void Start()
    {
        widths = new float[theobjectpools.Length];
        for (int i = 0; i < theobjectpools.Length; i++)
        {
            // Widths come from each pool prefab's BoxCollider2D and are indexed like
            // theobjectpools, so every prefab needs that collider.
            widths[i] = theobjectpools[i].poolobject.GetComponent<BoxCollider2D>().size.x;
            minheight = transform.position.y;
            maxheight = maxheightpoint.position.y;
            thecoingenator = FindObjectOfType<coingenertor>();

        }
    }

    // Update is called once per frame

    void Update()
    {
        if (transform.position.x < genartionpoint.position.x)
        {
             diastancebetwwen = UnityEngine.Random.Range(0.5f, 4f);

            platformsselector = UnityEngine.Random.Range(0, theobjectpools.Length);
            // The Random.Range bounds are given in reverse; the float version returns a value
            // between them either way. The clamped result is the new platform's height.
            heightchange = transform.position.y + UnityEngine.Random.Range(maxheightchange, -maxheightchange);
            // Example: at y 2 with a change range of 3, a draw of 2.5 gives 4.5, and with
            // maxheightpoint at y 4 the height becomes 4.
            if (heightchange > maxheight)
            {
                heightchange = maxheight;
            }
            else if (heightchange < minheight)
            {
                heightchange = minheight;
            }
            // Advances by half of the chosen platform's width and the gap.
            transform.position = new Vector3(transform.position.x + (widths[platformsselector] / 2f) + distancemin, heightchange, transform.position.z);

            GameObject newplatfrom = theobjectpools[platformsselector].getpoll();
            newplatfrom.transform.position = transform.position;
            newplatfrom.transform.rotation = transform.rotation;
            newplatfrom.SetActive(true);
            // Each roll is a uniform draw from 0 to 100, so a threshold works as a percent chance
            // and a threshold of 0 turns the feature off.
            if (UnityEngine.Random.Range(0f, 100f) < numcoinsthrresold)
            {
                // Coins sit one unit above the platform centre.
                thecoingenator.spawncoin(new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z));
            }

            if (UnityEngine.Random.Range(0f, 100f) < spikethrresold)
            {
                // The spike lands in the middle two thirds of the platform, 0.6 above its centre;
                // a width of 6 gives an x offset between -2 and 2.
                float randomsx = UnityEngine.Random.Range(-widths[platformsselector] / 3f, widths[platformsselector] / 3f);
                Vector3 spawnpos = new Vector3(randomsx, 0.6f, 0);
                GameObject newspike = spikepool.getpoll();
                newspike.transform.position = transform.position + spawnpos;
                newspike.transform.rotation = transform.rotation;
                newspike.SetActive(true);

            }


            if (UnityEngine.Random.Range(0f, 100f) < poweruptheresold)
            {
                GameObject powerups = poweuppool.getpoll();
                // Power-ups float poweruphieght above a point half of distancemin past the
                // platform centre.
                powerups.transform.position = transform.position + new Vector3(distancemin / 2f, poweruphieght, 0f);
                powerups.SetActive(true);
            }

            // The cursor ends at the new platform's right edge, so the next platform's left edge
            // lands distancemin past it. Example: a width of 4 centred at x 10 leaves the cursor
            // at 12.
            transform.position = new Vector3(transform.position.x + widths[platformsselector] / 2, transform.position.y , transform.position.z);
        }
       }
}
