/*
 * Plays a loading animation's sounds and, when it ends, hides its parent and turns on SoundObj;
 * the static iterator outlives scene reloads, so a later Start with iterator 1 skips the
 * animation.
 */
using UnityEngine;
using GssAdSdk;

public class LoadingTimer : MonoBehaviour {

    public GameObject SoundObj;
    public AudioClip otherClip;
    private AudioSource audio;
    public static int iterator = 0;
    void Start()
    {
        if(iterator == 1)
        {
            gameObject.transform.parent.gameObject.SetActive(false);
            SoundObj.SetActive(true);
        }
    }

    public void Play1Sound()
    {
        audio = GetComponent<AudioSource>();
        audio.Play();
    }

    /// <summary>
    /// Play2Sound reuses the AudioSource cached by Play1Sound, so it must come after it.
    /// </summary>
    public void Play2Sound()
    {
        audio.volume = 0.5f;
        audio.clip = otherClip;
        audio.Play();
    }

    public void EndAnimation()
    {
        gameObject.transform.parent.gameObject.SetActive(false);
        SoundObj.SetActive(true);
        iterator++;
        print("MenuCall1");
    }

}
