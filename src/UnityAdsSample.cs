/*
 * Keeps its object alive across scene loads, starts Unity Ads three seconds after Start, and on
 * each request waits until an ad is ready before showing it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;


	public class UnityAdsSample : MonoBehaviour
	{
		// Use this for initialization
		void Start () {

        DontDestroyOnLoad(this.gameObject);
		StartCoroutine(InitializeUnity());
        
		}

    private IEnumerator InitializeUnity()
    {
	
        yield return new WaitForSeconds(3);
			
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }



		// Update is called once per frame
		void Update () {

		
		}

		public void ShowUnityVideo()
		{ 
         StartCoroutine(ShowAdWhenReady());
        
		}

    private IEnumerator ShowAdWhenReady()
    {
        // Checks once per frame, so Show runs only once initialization has made an ad ready.
        while (!Advertisement.IsReady())
        {
            yield return null ;
        }
        Advertisement.Show();
    }



}
