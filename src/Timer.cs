/*
 * Counts down the level's time limit once per second, shows it as minutes and seconds, and reports
 * a time-over failure to UIController at zero.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

    int t,tmp,currentLevel;
    public UnityEngine.UI.Text txt;
    public GameObject UIController;
    int min, sec;

    void Start()
    {
        currentLevel = PlayerPrefs.GetInt("LevelSelected", 1);
        // Limits by saved level: 1–4 get 180 s, 5–12 and 15–16 get 120, 13 gets 90 and 14 gets
        // 200; any other level leaves t at 0, so the first tick fails the level.
        if (PlayerPrefs.GetInt("LevelSelected", 1) == 1 || PlayerPrefs.GetInt("LevelSelected", 1) == 2 || PlayerPrefs.GetInt("LevelSelected", 1) == 3 || 
            PlayerPrefs.GetInt("LevelSelected", 1) == 4)
        {
            t = 180;
        }
        else if (PlayerPrefs.GetInt("LevelSelected", 1) >= 5 && PlayerPrefs.GetInt("LevelSelected", 1) <= 12 )
        {
            t = 120;
        }
        else if(PlayerPrefs.GetInt("LevelSelected", 1) == 13)
        {
            t = 90;
        }
        else if (PlayerPrefs.GetInt("LevelSelected", 1) == 14)
        {
            t = 200;
        }
        else if(PlayerPrefs.GetInt("LevelSelected", 1) == 15 || PlayerPrefs.GetInt("LevelSelected", 1) == 16)
        {
            t = 120;
        }
        InvokeRepeating("timer", 1, 1);
    }

    void timer()
    {
        if(gameObject.activeSelf)
        {
        t--;
        print("time = " + t);
        }
     
        if (t < 60)
        {
            min = 0;
            sec = t;

            txt.text = min.ToString() + ":" + sec.ToString();
        }

        else
        {
            // For example t = 125 gives min 2 and sec 5, shown as "2:5" because seconds are not
            // zero-padded.
            min = t / 60;
            sec = t - min * 60;

            txt.text = min.ToString() + ":" + sec.ToString();
        }
        if (t <= 0)
        {
            txt.text = "0 : 0";
            UIController.GetComponent<UIController>().failText.text = "Time Over";
            UIController.GetComponent<UIController>().levelFailed();
            // Stopping the repeat keeps levelFailed from running again on later ticks.
            CancelInvoke("timer");
           
        }
    }
            
}
