/*
 * Drives in-level menus around Time.timeScale: the level starts frozen until HintOk, pause and the
 * fail and complete panels freeze it again, and the buttons unfreeze it before loading a scene.
 * Muting works by turning off the AudioListener on whichever of the two cameras is active.
 * CanShowAds allows one video and one coin reward per scene load, shared by failure and
 * completion.
 */
using UnityEngine;
using System.Collections;

public class UIController : MonoBehaviour {

    public GameObject loading,PausePanel, objPanel, CompPanel, FailPanel,sound, InGame;
    public Camera playerCam,truckCam;
    public UnityEngine.UI.Text failText;
    private bool CanShowAds;
    void Start()
    {
        CanShowAds = true;
        Time.timeScale = 0;
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            sound.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Sound", 1) == 0)
        {
            sound.SetActive(false);

            // With sound saved off, both listeners are disabled from the start, and Resume only
            // re-enables one when the setting is on.
            playerCam.GetComponent<AudioListener>().enabled = false;
            truckCam.GetComponent<AudioListener>().enabled = false;
        }
      }
    void CancelBanner()
    {
        GssAdSdk.MelrovikAds.destroyBanners();
    }
    public void Menu()
    {
        Time.timeScale = 1;
        loading.SetActive(true);
        Application.LoadLevel(0);
    }
    public void Resume()
    {
        PausePanel.SetActive(false);
        InGame.SetActive(true);
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {

            if (playerCam.gameObject.activeSelf)
            {
                playerCam.GetComponent<AudioListener>().enabled = true;
            }
            else
            {
                truckCam.GetComponent<AudioListener>().enabled = true;
            }
        }
        Time.timeScale = 1;
    }
    public void pause()
    {
        AlternateAdCall.CallInterstitialAd("Pause");
        PausePanel.SetActive(true);
        InGame.SetActive(false);
        sound.SetActive(false);
        if (playerCam.gameObject.activeSelf)
        {
            playerCam.GetComponent<AudioListener>().enabled = false;
        }
        else
        {
            truckCam.GetComponent<AudioListener>().enabled = false;
        }
        Time.timeScale = 0;
    }
    public void Restart()
    {
        Time.timeScale = 1;
        loading.SetActive(true);
        // Reloads the current scene index, so Start runs again and CanShowAds is set back to true.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Continue()
    {
        Time.timeScale = 1;
        loading.SetActive(true);
        // Like MainMenu.Play, this shows the loading panel and waits two seconds before loading
        // scene index 1.
        AlternateAdCall.CallInterstitialAd("LevelSelection");
        StartCoroutine(wait());
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(1);
    }
    public void HintOk()
    {
        Time.timeScale = 1;
        objPanel.SetActive(false);
        InGame.SetActive(true);
    }
   
    public void levelFailed()
    {
        if (CanShowAds)
        {
            CanShowAds = false;
            // GameObject.Find returns null when no object named "UnityAds" exists, so the message
            // is only sent if one is in the scene.
            if (GameObject.Find("UnityAds"))
            {
                GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            }
        }
        Time.timeScale = 0;
        InGame.SetActive(false);
        FailPanel.SetActive(true);
        if (playerCam.gameObject.activeSelf)
        {
            playerCam.GetComponent<AudioListener>().enabled = false;
        }
        else
        {
            truckCam.GetComponent<AudioListener>().enabled = false;
        }


    }
    public void LevelComplete()
    {

        StartCoroutine(levelComplete());
    }
    IEnumerator levelComplete()
    {
        // Waits 1.5 s before freezing; the 1500 coins are granted only if levelFailed has not
        // already used up CanShowAds.
        yield return new WaitForSeconds(1.5f);
        if (CanShowAds)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + 1500);
            CanShowAds = false;
            if (GameObject.Find("UnityAds"))
            {
                GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            }
        }
        // Unlocks the next level only when the finished one is the highest unlocked: finishing
        // level 3 with 3 unlocked saves 4, while finishing 2 with 5 unlocked changes nothing.
        if (PlayerPrefs.GetInt("LevelSelected", 1) >= PlayerPrefs.GetInt("UnlockedLevels", 1))
        {
            PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("LevelSelected", 1) + 1);
        }
        Time.timeScale = 0;
        InGame.SetActive(false);
        CompPanel.SetActive(true);
        if (playerCam.gameObject.activeSelf)
        {
            playerCam.GetComponent<AudioListener>().enabled = false;

        }
        else
        {
            truckCam.GetComponent<AudioListener>().enabled = false;
        }
    }
}
