/*
 * Main menu controller: switches between the main, settings and ads panels, starts or quits the
 * game, and lets the player buy ad removal with saved coins or diamonds. Sound and music settings
 * go through PlayerPrefs in steps: the toggle handlers save SoundBool or MusicBool as True or
 * False, Update turns those into the Sound and Music strings every frame, and Start reads the
 * strings on the next load to set the toggles, the flags and the Sound and Music objects. plyrr
 * reads the same strings in the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{
    public string level1;
    public GameObject mainMenuHolder;
    public GameObject settingMenuHolder;
    public GameObject adsMenuHolder;
    public GameObject NoadsMenu;
    public AudioSource button;
    public AudioSource close;
    public bool sound;
    public bool music;
    int coinCount;
    public AdManager adManager;
    public Text check;
    public GameObject Music;
    public GameObject Sound;
    public Toggle SoundChk;
    public Toggle Musichk;
    // Start is called before the first frame update
    void Start()
    {
        System.GC.Collect();
        Social.localUser.Authenticate((bool success) => { });
        // When neither string has been saved yet, neither branch runs and the toggles and flags
        // keep their scene values.
        if (PlayerPrefs.GetString("Sound") == "SoundoFF")
        {
            Sound.SetActive(false);
            SoundChk.isOn = false;
            sound = false;
        }
        else if (PlayerPrefs.GetString("Sound") == "SoundoN")
        {
            SoundChk.isOn = true;
            Sound.SetActive(true);
            sound = true;
        }
        if (PlayerPrefs.GetString("Music") == "MusicoFF")
        {
            Music.SetActive(false);
            Musichk.isOn = false;
            music = false;
        }
        else if (PlayerPrefs.GetString("Music") == "MusicoN")
        {
            Musichk.isOn = true;
            Music.SetActive(true);
            music = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A missing SoundBool or MusicBool key matches neither branch and leaves the saved string
        // unchanged.
        if (PlayerPrefs.GetString("SoundBool") == "False")
        {
            PlayerPrefs.SetString("Sound", "SoundoFF");
        }
        else if (PlayerPrefs.GetString("SoundBool") == "True")
        {
            PlayerPrefs.SetString("Sound", "SoundoN");
        }
        if (PlayerPrefs.GetString("MusicBool") == "False")
        {
            PlayerPrefs.SetString("Music", "MusicoFF");
        }
        else if (PlayerPrefs.GetString("MusicBool") == "True")
        {
            PlayerPrefs.SetString("Music", "MusicoN");
        }
    }
    public void Settingmeun()
    {
        button.Play();
        mainMenuHolder.SetActive(false);
        settingMenuHolder.SetActive(true);

    }
    public void adsmeun()
    {
        button.Play();
        mainMenuHolder.SetActive(false);
        adsMenuHolder.SetActive(true);

    }
    public void leaderboardmeun()
    {
        button.Play();
        mainMenuHolder.SetActive(false);
        // Hides the menu panel and opens the platform leaderboard UI; in this class only CLOSE
        // shows the panel again.
        Social.ShowLeaderboardUI();

    }
    public void storemeun()
    {
        button.Play();
        mainMenuHolder.SetActive(false);

    }
    public void CLOSE()
    {
        close.Play();
        settingMenuHolder.SetActive(false);
        adsMenuHolder.SetActive(false);
        NoadsMenu.SetActive(false);
        mainMenuHolder.SetActive(true);

    }
    public void NoadsPopup()
    {
        NoadsMenu.SetActive(true);
    }
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.runnergame");
    }
    public void palyg()
    {
        button.Play();
        SceneManager.LoadSceneAsync("game");
        Time.timeScale = 1;
    }
    public void quitg()
    {
        button.Play();
        print("working");
        Application.Quit();
    }
    public void NoadCoins()
    {
        // Needs at least 25000 coins; the reduced balance is saved under the same Score key that
        // scoreee loads. Example: 30000 coins leaves 5000.
        if (scoreee.coin >= 25000)
        {
            Debug.Log("Pur");
            PlayerPrefs.SetString("noAds", "Purchased"
                );
            Global.isInterstitialLoaded = false;
            adManager.BannerHide();
            print("coins hit");
            scoreee.coin -= 25000;
            PlayerPrefs.SetInt("Score", scoreee.coin);
        }
    }
    public void NoadDaimonds()
    {
        // The same purchase paid with 5000 diamonds, saved under the Diamond key.
        if (scoreee.diamond >= 5000)
        {
            Global.isInterstitialLoaded = false;
            Debug.Log("Pur");
            adManager.BannerHide();
            print("Daimnd hit");
            scoreee.diamond -= 5000;
            PlayerPrefs.SetInt("Diamond", scoreee.diamond);
            PlayerPrefs.SetString("noAds", "Purchased");

        }
    }
    public void soundofff()
    {

        // Concatenating a bool gives the text True or False, which is exactly what Update compares
        // against.
        sound = !sound;
        PlayerPrefs.SetString("SoundBool", sound + "");

    }
    public void musiconnn() {
   }
    public void musicofff()
    {
        music = !music;
        PlayerPrefs.SetString("MusicBool", music + "");
        print(PlayerPrefs.GetString("MusicBool"));
    }
}
