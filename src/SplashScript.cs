/*
 * Plays the splash video while choosing the next scene. The first-time scene is chosen when either
 * first-run pref is 0 or isF_T_U_E is set; otherwise the main menu is chosen, and isTest forces
 * the main menu. After four seconds one coroutine starts loading that scene with activation held,
 * and the other activates it once the load operation exists. The end of the video only shows the
 * loading object. SkipButton stops the video and activates the scene early once the load has
 * begun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class SplashScript : MonoBehaviour
{
    public VideoPlayer vidPlayer;
    public bool isF_T_U_E;
    public bool isTest;
    public string ftueSceneName, mainMenuName;
    public GameObject loading;
    string sceneToLoad;
    /// <summary>
    /// Static so that later scenes can read which path was taken.
    /// </summary>
    public static bool isFTUE;
    AsyncOperation aSync;

    private void OnEnable()
    {
        vidPlayer.loopPointReached += LoadScene;
    }

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (PlayerPrefs.GetInt("ftue") == 0 || PlayerPrefs.GetInt("FTUEComplete") == 0 || isF_T_U_E)
        {
            sceneToLoad = ftueSceneName;
            isFTUE = true;
            // Resets the current level and chapter to 0 on the first-run path. Only "ftue" is set
            // here, so a zero "FTUEComplete" keeps choosing this path on later launches.
            PrefsHandler.GetInstance().CURRENT_LEVEL_NO = 0;
            PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER = 0;
            PlayerPrefs.SetInt("ftue", 1);
        }
        else
        {
            isFTUE = false;
            sceneToLoad = mainMenuName;
        }
        if (isTest)
        {
            // Applied after the branch, so in test mode the first-run resets above still happen
            // but the main menu loads.
            sceneToLoad = mainMenuName;
        }
        StartCoroutine(LoadSceneCoroutine());
        StartCoroutine(LoadScene());
    }

    public void SkipButton()
    {
        vidPlayer.Stop();
        if (aSync != null)
        {
            aSync.allowSceneActivation = true;
        }
    }
        
    IEnumerator LoadSceneCoroutine()
    {
        yield return new WaitForSeconds(4f);
        Time.timeScale = 1;
        aSync = SceneManager.LoadSceneAsync(sceneToLoad);
        // With activation held, the load stops short of finishing and isDone stays false. This
        // loop therefore keeps waiting until activation is allowed.
        aSync.allowSceneActivation = false;
        while (!aSync.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Bound to loopPointReached, so it runs when the video reaches its end.
    /// </summary>
    void LoadScene(VideoPlayer video)
    {

        loading.SetActive(true);
    }
    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(4f);
        // The other coroutine starts the load after the same wait; this one may resume first.
        while (aSync == null)
        {
            yield return null;
        }
        aSync.allowSceneActivation = true;
    }

    private void OnDisable()
    {
        vidPlayer.loopPointReached -= LoadScene;
    }
}
