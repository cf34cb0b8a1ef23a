/*
 * Runs the game-over and ad flow. Each frame it shows an interstitial once GameOver has counted a
 * game over, asks for a new one when none is loaded or requested, and ends the game when plyrr's
 * static health reaches zero. Global.isGameOver stops repeat GameOver calls until retry or
 * mainmenu clears it and restores health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class dethrest : MonoBehaviour
{
    
    public Transform platformgenertor;
    public Vector3 platformstsrtpoint;


    public plyrr palyer;
    public Vector3 plyerpoint;
    public AdManager adManager;
    public destructionplatfrm[] pltfrmslist;
    public GameObject gameoverholder;
    
    // Start is called before the first frame update
    void Start()
    {
        // The start points recorded here are read by plyrr when it moves the player and the
        // platform generator back after a hit.
        gameoverholder.SetActive(false);
        if (platformgenertor != null) {
            
            platformstsrtpoint = platformgenertor.position;
        }

        if (palyer != null) {
            plyerpoint = palyer.transform.position;
        }
    }
    private void InterstitialLoad()
    {
        Debug.Log("Request Sent from InterstitialLoad()");
        adManager.RequestInterstitial();
    }
    // Update is called once per frame
    void Update()
    {
        // GameOver raises the count, so the ad shows on the following frame and the count is reset
        // so it shows only once.
        if(Global.gameOverCount==1)
        {
            Global.gameOverCount = 0;
            adManager.ShowInterstitial();
        }
        if (!Global.isInterstitialLoaded && !Global.isInterstitialReqSent)
        {
            // Invoke runs on scaled time, so while timeScale is 0 after a game over the request
            // waits until time resumes.
            Invoke("InterstitialLoad", 0.1f);
        }
        if (plyrr.health <= 0 && !Global.isGameOver)
        {
            GameOver();

        }
    }
    public void restartgame()
    {
    }
    public void resaTRT()
    {
    }
    IEnumerator AdsPlay()
    {
        yield return new WaitForSeconds(0.2f);
        yield return new WaitForSeconds(0.1f);
        // Time stops only after both waits, 0.3 s of game time after GameOver.
        Time.timeScale = 0;
    }
    public void GameOver()
    {
        Global.isGameOver = true;
        Debug.Log("Called");
        Global.gameOverCount++;
        gameoverholder.SetActive(true);
        StartCoroutine(AdsPlay());
    }
    public void mainmenu()
    {
        Global.isGameOver = false;
        plyrr.health = 1;
        gameoverholder.SetActive(false);
        Time.timeScale = 1;
        SceneManager.LoadSceneAsync(0);
    }
    public void retry()
    {
        Global.isGameOver = false;
        plyrr.health = 1;
        Time.timeScale = 1;
        gameoverholder.SetActive(false);
        SceneManager.LoadScene("game");
    }
}
