using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs one timed power-up. It saves the score and spike settings when the power-up starts and
/// restores them when the counter runs out.
/// </summary>
public class mangerpower : MonoBehaviour
{
    public bool doublepoints;
    public bool psafe;
    public bool powerupactive;
    public float powerupcounter;
    private scoreee theescorree;
    private pth thepth;
    private int normalpointhere;
    private float spikesrate;
    public destructionplatfrm[] spikelist;
    // Start is called before the first frame update
    void Start()
    {
        theescorree = FindObjectOfType<scoreee>();
        thepth = FindObjectOfType<pth>();
    }

    // Update is called once per frame
    void Update()
    {
        if (powerupactive)
        {
            // The counter drops 0.1 per frame, not per second, so the duration depends on the
            // frame rate: a length of 30 lasts 300 frames.
            powerupcounter -= 0.1f;
            if (doublepoints)
            {
                // pointincsrering is twice the saved value while double points is active; it is set
                // back to the saved value at the end.
                theescorree.pointincsrering = normalpointhere * 2;
                theescorree.shoulddouble = true;
            }
            if (psafe)
            {

                thepth.spikethrresold = 0f;
            }
            if (powerupcounter <= 0)
            {
                powerupactive = false;
                theescorree.pointincsrering = normalpointhere;
                thepth.spikethrresold = spikesrate;
                theescorree.shoulddouble = false;
                psafe = false;
                doublepoints = false;
            }
        }
    }
    /// <summary>
    /// The normal values are captured here, only when no power-up is active, so a second one keeps
    /// them.
    /// </summary>
    public void activatepoerup(bool points, bool safe, float time)
    {
        doublepoints = points;
        psafe = safe;
        powerupcounter = time;
        if (!powerupactive)
        {
            normalpointhere = theescorree.pointincsrering;
            spikesrate = thepth.spikethrresold;
        }
        powerupactive = true;
        if(psafe)
        {
            // Hides every pooled object named with "Spikes_", which clears spikes that are already
            // placed.
            spikelist = FindObjectsOfType<destructionplatfrm>();
            for (int i = 0; i < spikelist.Length; i++)
            {
                if (spikelist[i].gameObject.name.Contains("Spikes_"))
                {
                    spikelist[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
