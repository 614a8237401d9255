/*
 * Drives the level menu and the weather panel. Start shows an ad banner and enables only the level
 * buttons below the saved "UnlockedLevels" count. Levels stores the 1-based level number for
 * GameManager and loads scene 3, and SelectWeather stores the weather index w. back either leaves
 * to scene 0 or returns from the weather panel to the level list, restoring sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public Button[] btns;
	public Sprite[] sprites;
	public Sprite[] sprites1;
	public Sprite backSpr,backSpr1;
	public Button backBtn;
	public GameObject loading,levelPanel,weatherPanel;
	int levelsUnlock;
	public GameObject[] weather;
	/// <summary>
	/// Weather index, kept within 0 to 2 by forward and prev, so weather needs three entries.
	/// </summary>
	int w=0;
	// Use this for initialization
	
	void Start () {
		 PelderixAdSdk.MelrovikAds.getBanner ("LevelSelection", PelderixAdSdk.MelrovikAds.BannerTopLeftPosition, true);
		unlockLevels();
	}
	public void SelectWeather(){
		PlayerPrefs.SetInt("SelectedWeather",w);
		// Each of the saved cars 1 to 5 loads the same scene 3, and the loading panel is shown in
		// every case.
		if(PlayerPrefs.GetInt("carSelected",1)==1){
			Application.LoadLevel(3);
		}
		else if(PlayerPrefs.GetInt("carSelected",1)==2){
			Application.LoadLevel(3);
		}
		else if(PlayerPrefs.GetInt("carSelected",1)==3){
			Application.LoadLevel(3);
		}
		else if(PlayerPrefs.GetInt("carSelected",1)==4){
			Application.LoadLevel(3);
		}
		else if(PlayerPrefs.GetInt("carSelected",1)==5){
			Application.LoadLevel(3);
		}
		loading.SetActive(true);
	}
	public void Levels(int sender){
		PelderixAdSdk.MelrovikAds.destroyBanners ();
		// sender must be 1-based, since GameManager activates levels[LevelNum - 1].
		PlayerPrefs.SetInt("LevelSelected",sender);
		loading.SetActive(true);
		PelderixAdSdk.MelrovikAds.getInterestitial ("Loading");
		Application.LoadLevel(3);
	}
	public void forward(){
		if(w< 2){
			weather[w].SetActive(false);
			w++;
			weather[w].SetActive(true);
		}
		
	}
	public void prev(){
		if(w>0){
			weather[w].SetActive(false);
			w--;
			weather[w].SetActive(true);
		}
	}
	public void changeSpr(int i){
		btns[i].GetComponent<Image>().sprite = sprites[i];
	}
	public void changeSpr1(){
		for(int a = 0; a< btns.Length; a++){
			btns[a].GetComponent<Image>().sprite = sprites1[a];
		}
	}
	public void back(){
		if(levelPanel.activeSelf){
		PelderixAdSdk.MelrovikAds.destroyBanners ();
		Application.LoadLevel(0);
		}
		else if(weatherPanel.activeSelf){
			changeBackSpr1();
			changeSpr1();
			levelPanel.SetActive(true);
			weatherPanel.SetActive(false);
		}
	}
	public void changeBackSpr(){
		backBtn.GetComponent<Image>().sprite = backSpr;
	}
	public void changeBackSpr1(){
		backBtn.GetComponent<Image>().sprite = backSpr1;
	}
	void unlockLevels(){
		levelsUnlock = PlayerPrefs.GetInt("UnlockedLevels",1);
		
		// Fixed at 16, so btns needs at least 16 entries. Example: UnlockedLevels 3 enables
		// buttons 0 to 2 and locks 3 to 15.
		for(int a = 0; a< 16; a++){
			if(a< levelsUnlock){
				btns[a].transform.GetChild(0).gameObject.SetActive(false);
				btns[a].interactable = true;
			}
			else{
				btns[a].transform.GetChild(0).gameObject.SetActive(true);
				btns[a].interactable = false;
			}
		}
	}
}
