/*
 * Menu button handlers: pause stops game time through Time.timeScale and shows the pause panel,
 * resume undoes both, and retry and gotomainmeun load scene 1 or scene 0 with time set back to
 * normal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameUI : MonoBehaviour
{
    public GameObject mainMenuHolder;
    public GameObject pauseMenuHolder;
    public AudioSource pausesound;
    
    public void pause()
    {
       Time.timeScale = 0f;
        pauseMenuHolder.SetActive(true);
    }

    public void resume()
    {
        Time.timeScale = 1f;
        pauseMenuHolder.SetActive(false);
    }

    public void retry()
    {
        SceneManager.LoadSceneAsync(1);
        Time.timeScale = 1f;
    }
    public void gotomainmeun()
    {
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync(0);
    }
}
