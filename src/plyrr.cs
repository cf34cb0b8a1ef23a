/*
 * Player controller for an endless runner. Each frame it counts distance and drains health while
 * running, reports a new best distance, forces horizontal speed, raises speed at growing
 * milestones, and handles ground and double jumps from mouse or space input. Health is static and
 * shared with dethrest, which ends the game at zero; pickups add to it and hits subtract. Killbox
 * or spike hits reset speed, clear every destructionplatfrm object, move the player and generator
 * back to dethrest's start points and freeze x until the next tap.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class plyrr : MonoBehaviour
{
     public float speed;
    public float jump;
    private Rigidbody2D rigid;
    public bool grounded;
    public LayerMask maygrounded;
    public Animator anim;

    public Transform groundcheck;
    public float groundcheckradius;
    public float milstonecountstore;
    public float speedstore;
    public float speedmultiplier;
    public float speedincreasemilstone;
    private float speedmilstonecount;
    public dethrest gamemanger;
    bool candoublejump;
    public AudioSource jumsound;

    public AudioSource deadsounsd;

    public Transform platformgenertor;
    public Vector3 platformstsrtpoint;

    public Vector3 plyerpoint;

    public plyrr palyer;
    public destructionplatfrm[] pltfrmslist;

    public Image HeathBar;
    public static float health = 1f;
    public static int Distance;
    private Text CD;
    public GameObject Music;
    public GameObject Sound;
    public static int highdistance;
    bool dis;
    void Awake()
    {
        // The Sound and Music objects are active when the saved setting is off, the reverse of
        // mainmenu's Start; with no saved string they keep their scene state.
        if (PlayerPrefs.GetString("Sound") == "SoundoN")
        {
            Sound.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Sound") == "SoundoFF")
        {
            Sound.SetActive(true);

        }
        if (PlayerPrefs.GetString("Music") == "MusicoN")
        {
            Music.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Music") == "MusicoFF")
        {
            Music.SetActive(true);

        }
    }
    void Start()
    {

        System.GC.Collect();
        Distance = 0;
        health = 1;
        HeathBar = GameObject.Find("RedBar").GetComponent<Image>();
        CD = GameObject.Find("CD").GetComponent<Text>();
        rigid = GetComponent<Rigidbody2D>();
        grounded = false;
        // The first milestone equals the increment, and the starting speed and milestone are kept
        // for the reset after a hit.
        speedmilstonecount = speedincreasemilstone;
        speedstore = speed;
        milstonecountstore = speedmilstonecount;
        dis = true;
    }
   
    void Update()
    {
        // highdistance is static and survives scene reloads; during a new best, Distance exceeds
        // it again every frame, so a report goes out each frame.
        if (Distance > highdistance)
        {
            highdistance = Distance;

            if (Social.localUser.authenticated)
            {
                Social.ReportScore(highdistance, leaderboardapi.leaderboard_covered_distance, (bool success) => {
                    if (success)
                    {
                        Debug.Log("Update Score Success");
                    }
                    else
                    {
                        Debug.Log("Update Score Fail");
                    }
                }
                );
            }
           


        }
        if (Time.frameCount % 30 == 0)
        {
            System.GC.Collect();
        }
        if (dis)
        {
            // Distance counts frames while running; health drops 0.0001 per frame, so from full it
            // runs out after 10000 frames without pickups.
            Distance++;
            health -= 0.0001f;
        }
        CD.text = Distance.ToString() + " m";
        HeathBar.fillAmount = health;
        if (Input.GetMouseButtonDown(0))
        {
            rigid.constraints = RigidbodyConstraints2D.None;
            rigid.constraints = RigidbodyConstraints2D.FreezeRotation;

        }
        if (Input.GetMouseButtonUp(0))
        {
            anim.SetBool("Idle", false);
            rigid.constraints = RigidbodyConstraints2D.None;
            rigid.constraints = RigidbodyConstraints2D.FreezeRotation;


        }
        if (health <= 0)
        {
            dis = false;
        }
        // Example: with an increment of 100 and a multiplier of 1.1, passing x 100 moves the
        // milestone to 200, the increment to 110 and raises speed by 10%; the next milestone after
        // that is 310.
        if (transform.position.x > speedmilstonecount)
        {
            speedmilstonecount += speedincreasemilstone;
            speedincreasemilstone = speedincreasemilstone * speedmultiplier;
            speed = speed * speedmultiplier;
        }
        anim.SetBool("speeed", true);
         grounded = Physics2D.OverlapCircle(groundcheck.position, groundcheckradius, maygrounded);
        // Horizontal velocity is overwritten every frame, while vertical velocity is left to
        // gravity and jumps.
        rigid.velocity = new Vector2(speed, rigid.velocity.y);
        if (Input.GetKeyDown(KeyCode.Space)||Input.GetMouseButtonDown(0) )
        {
            if (grounded)
            {
                anim.SetBool("ground", true);
                candoublejump = true;
                anim.SetBool("speeed", false);
                rigid.velocity = new Vector2(rigid.velocity.x, jump);
                jumsound.Play();
            }
            // Both branches use the grounded value from before the jump, so one press never fires
            // both; candoublejump is set true only by a ground jump and cleared by the air jump.
            if (!grounded && candoublejump)
            {
                rigid.velocity = new Vector2(rigid.velocity.x, jump);
                jumsound.Play();
                candoublejump = false;
                anim.SetBool("speeed", false);
            }
   

        }
        else {
            anim.SetBool("ground", false);

        }
        
       
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "JumpColild")
        {
            print("COLLJUMP");
            health -= 0.0001f;
        }
        print("staaaayyyyyJUMP");
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Each life pickup restores 0.1 health, capped at 1.
        if (other.gameObject.tag == "Live" || other.gameObject.name == "Live(Clone)")
        {
            health += 0.1f;
            if (health >= 1)
            {
                health = 1;
            }
        }
        
    }
    /// <summary>
    /// Shared reset after a hit: every destructionplatfrm object is deactivated, speed and
    /// milestones return to their starting values, and the player is held at dethrest's start
    /// point.
    /// </summary>
    private void SetInitPosition()
    {
        anim.SetBool("speeed", false);
        deadsounsd.Play();
        dis = false;
        pltfrmslist = FindObjectsOfType<destructionplatfrm>();
        for (int i = 0; i < pltfrmslist.Length; i++)
        {
            pltfrmslist[i].gameObject.SetActive(false);


        }
        speed = speedstore;
        speedmilstonecount = milstonecountstore;
        // milstonecountstore equals the starting increment, so this also restores the increment.
        speedincreasemilstone = milstonecountstore;

        platformgenertor.position = gamemanger.platformstsrtpoint;
        palyer.transform.position = gamemanger.plyerpoint;
        stopscript();
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        Debug.Log("TAG:" + other.gameObject.tag);
        if (other.gameObject.tag == "killbox")
        {
            // A killbox costs 0.25 health and a spike 0.1, and each is followed by the same reset.
            health -= 0.25f;

            SetInitPosition();

        }
        else if (other.gameObject.tag == "Spike")
        {
            health -= 0.1f;

            SetInitPosition();
        }
        if (health <= 0)
        {
          gamemanger.restartgame();
        }
    }
    private void OnCollisionStay2D()
    {
    }
    public void Pause()
    {
        anim.SetBool("speeed", false);
        dis = false;
    }
    public void distancefalse()
    {
        print("DDDDDDDDD");
        dis = true;
    }
    public void Resume()
    {
        dis = true;
    }
    public void stopscript()
    {
        anim.SetBool("Idle", true);
        rigid.constraints = RigidbodyConstraints2D.FreezePositionX;
    }
}
