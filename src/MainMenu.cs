/*
 * Runs the main menu. It applies the saved "Sound" preference (1 on, 0 off, default 1) to the
 * toggle sprite and the sound object, requests interstitial ads, and routes buttons to scene
 * loads, store pages or the settings panel. soundOn and soundOff write the same preference that
 * Start reads, so the choice persists between sessions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GssAdSdk;
public class MainMenu : MonoBehaviour {

    public Button playBtn, moreBtn, rateBtn, settingsBtn, onBtn, offBtn, shop;
    public Sprite playSpr, moreSpr, rateSpr, settingsSpr, onSpr, offSpr, settingsSpr1, onSpr1, offSpr1, shopSpr;
    public GameObject soundPanel;
    public GameObject sound, loading;
    public Sprite son, sOff;


    private bool sounds = true;
    public static bool FirstTimeAdCall = true;
    public void Start()
    {
        sounds = PlayerPrefs.GetInt("Sound", 1) == 1;
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            onBtn.GetComponent<Image>().sprite = onSpr;
        }
        else if (PlayerPrefs.GetInt("Sound", 1) == 0)
        {
            onBtn.GetComponent<Image>().sprite = offSpr;
            sound.SetActive(false);
        }

        GssAdSdk.MelrovikAds.destroyBanners();
        print("ShowingMenuAd");
        AlternateAdCall.CallInterstitialAd("MainMenu");
        // Polls after 0.1 s and then every 0.4 s until an interstitial is ready; callChartAds
        // cancels the polling once one is shown.
        InvokeRepeating("callChartAds", 0.1f, 0.4f);
    }
    private void callChartAds()
    {
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
            CancelInvoke("callChartAds");
        }
        else
        {
            // Requesting a cache here means a later poll can find an interstitial ready.
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }
    public void Play()
    {
        AlternateAdCall.CallInterstitialAd("LevelSelection");
        
        loading.SetActive(true);
        // The loading panel stays up for the two-second wait before scene index 1 loads.
        StartCoroutine(wait());
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(1);
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.transportertruck");
    }
    public void Settings()
    {
        // Swaps the toggle sprites and hides the five main buttons, so only the sound panel is
        // reachable.
        onBtn.GetComponent<Image>().sprite = onSpr1;
        offBtn.GetComponent<Image>().sprite = offSpr1;
        soundPanel.SetActive(true);
        playBtn.gameObject.SetActive(false);
        rateBtn.gameObject.SetActive(false);
        moreBtn.gameObject.SetActive(false);
        shop.gameObject.SetActive(false);
        settingsBtn.gameObject.SetActive(false);
    }

    public void SettingsSpr()
    {
        settingsBtn.GetComponent<Image>().sprite = settingsSpr;
    }

    /// <summary>
    /// Despite its name this toggles: each call flips the flag, the sound object, the saved
    /// preference and the sprite, so two taps return to the starting state.
    /// </summary>
    public void soundOn()
    {
        if (sounds)
        {
            sounds = false;
            sound.SetActive(false);
            PlayerPrefs.SetInt("Sound", 0);
            onBtn.GetComponent<Image>().sprite = offSpr;
        }

        else
        {
            sounds = true;
            sound.SetActive(true);
            PlayerPrefs.SetInt("Sound", 1);
            onBtn.GetComponent<Image>().sprite = onSpr;
        }
    }
    public void soundOff()
    {
        // Unlike soundOn, this leaves the on button's sprite unchanged; soundOffSpr sets the off
        // button's sprite separately.
        sounds = false;
        sound.SetActive(false);
        PlayerPrefs.SetInt("Sound", 0);
    }
    public void soundOffSpr()
    {
        offBtn.GetComponent<Image>().sprite = offSpr;
    }
    public void carSelect()
    {
        Application.LoadLevel(2);
    }
    public void carSelectSpr()
    {
        shop.GetComponent<Image>().sprite = shopSpr;
    }
}
