/*
 * Keeps coin and diamond totals as statics loaded from PlayerPrefs and copies them into the HUD
 * and game-over texts each frame. Start disables the player and the four scrolling Track scripts,
 * and the first mouse press enables them all. addscore, called by coinscr, doubles coins while
 * mangerpower sets shoulddouble and saves the new total at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class scoreee : MonoBehaviour
{
    public Text scor;
    public float score;
    public int pointincsrering;
    public bool scoreincreasing;
    public Text coins;
    public Text GOvercoins;
    public Text GoverDai;
    public static int coin;
    public static int diamond;
    // Start is called before the first frame update
    void Start()
    {
        coin = PlayerPrefs.GetInt("Score");
        diamond = PlayerPrefs.GetInt("Diamond");

        // The scene must contain objects named M1, M2, M3 and Player that carry these components.
        m2 = GameObject.Find("M2").GetComponent<Track>();
        m2.enabled = false;
        m1 = GameObject.Find("M1").GetComponent<Track>();
        m1.enabled = false;
        
        m3 = GameObject.Find("M3").GetComponent<Track>();
        m3.enabled = false;
        thetrack.GetComponents<Track>();
        thetrack.enabled = false;
        theplayer = GameObject.Find("Player").GetComponent<plyrr>();
        theplayer.enabled = false;
        // The game-over texts are optional; when they are not found the fields keep their
        // inspector values and Update skips any that are null.
        if (GameObject.Find("CoinScore") != null )
           { GOvercoins = GameObject.Find("CoinScore").GetComponent<Text>();
        }
       
        if (GameObject.Find("DiaScore") != null)
        {
            GoverDai = GameObject.Find("DiaScore").GetComponent<Text>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            theplayer.enabled = true;
            thetrack.enabled = true;
            m1.enabled = true;
            m2.enabled = true;
            m3.enabled = true;
        }
        // The scor text shows the diamond total.
        scor.text = ""+Mathf.Round(diamond);
        if (GoverDai != null)
        {
            GoverDai.text = "" + Mathf.Round(diamond);
        }
        coins.text = "" + coin;
        if (GOvercoins != null)
        {
            GOvercoins.text = "" + coin;
        }
    }
    //Declaring Track Object Script
    public Track thetrack;
    private Track m2;
    private Track m1;
    private Track m3;
    private plyrr theplayer;


    //Adding Score
    public void addscore(int pointstoadd )
    {
        // Double points gives twice the coin's value.
        if (shoulddouble)
        {
            // Example: a 10-point coin adds 20 during double points.
            pointstoadd *= 2;
        }
        coin += pointstoadd;
         PlayerPrefs.SetInt("Score", coin);
    }
    public void diamondscore(int pointstodiamond)
    {
        diamond += pointstodiamond;
        PlayerPrefs.SetInt("Diamond", diamond);
    }
    public bool shoulddouble;

}
