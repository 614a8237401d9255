/*
 * Runs a car-selection screen that shows one car and its spec image at a time, at index carNo.
 * Coins and bought cars are kept in PlayerPrefs, while an active child 0 on a car and on its spec
 * image marks that car as locked. next and previous move the index and choose the unlock or select
 * button from that marker. unlockBtnPressed spends coins and clears the marker, and car saves the
 * choice and loads build index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {
	public GameObject[] cars;
	/// <summary>
	/// Starts at 0, and next and previous keep it within 0 to 4, so cars and spec need five
	/// entries.
	/// </summary>
	int carNo;
	public GameObject select,unlock,enoughCoins;
	public RawImage[] spec;
	public Text coins;
	// Use this for initialization
	void Start () {
		// Cars 0 and 1 have no saved flag. For cars 2 to 4 a flag of 1 hides their lock marker
		// again on each visit.
		coins.text = PlayerPrefs.GetInt("coins",0).ToString();
		if(PlayerPrefs.GetInt("unLockCars2",0)==1){
			cars[2].transform.GetChild(0).gameObject.SetActive(false);
			spec[2].transform.GetChild(0).gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("unLockCars3",0)==1){
			cars[3].transform.GetChild(0).gameObject.SetActive (false);
			spec[3].transform.GetChild(0).gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("unLockCars4",0)==1){
			cars[4].transform.GetChild(0).gameObject.SetActive (false);
			spec[4].transform.GetChild(0).gameObject.SetActive(false);
		}
	}

	public void car(){
		// Saved 1-based: carNo 0 becomes 1 and carNo 4 becomes 5, the values GameManager, CarUI
		// and LevelSelection compare against.
		PlayerPrefs.SetInt("carSelected",carNo+1);
		Application.LoadLevel(1);
	}
	public void video(){
		PelderixAdSdk.MelrovikAds.getInterestitial ("RewardedVideoShow");
	}
	public void next(){
		if(carNo < 4){
			if(enoughCoins.activeSelf){
				enoughCoins.SetActive(false);
			}
			cars[carNo].transform.parent.transform.rotation = Quaternion.Euler(357,0,22);
			cars[carNo].SetActive(false);
			spec[carNo].gameObject.SetActive(false);
			carNo++;
			cars[carNo].SetActive(true);
			spec[carNo].gameObject.SetActive(true);
	// Reads the scene marker, not PlayerPrefs, so it relies on Start or unlockBtnPressed having
	// cleared it.
	if(cars[carNo].transform.GetChild (0).gameObject.activeSelf){
		unlock.SetActive(true);
		select.SetActive(false);
	}
	else{
		unlock.SetActive(false);
		select.SetActive(true);
	}
		}
	}
	public void previous(){
		if(carNo > 0){
			if(enoughCoins.activeSelf){
				enoughCoins.SetActive(false);
			}
			cars[carNo].SetActive(false);
			spec[carNo].gameObject.SetActive(false);
			carNo--;
			cars[carNo].SetActive(true);
			spec[carNo].gameObject.SetActive(true);
			if(cars[carNo].transform.GetChild (0).gameObject.activeSelf){
				unlock.SetActive(true);
				select.SetActive(false);
			}
			else{
				unlock.SetActive(false);
				select.SetActive(true);
			}
		}
	}
	public void back(){
		Application.LoadLevel(0);
	}
	public void unlockBtnPressed(){
		// Cars 2, 3 and 4 cost 5000, 8000 and 11000, and cars 0 and 1 match no branch. Example:
		// 6000 coins on car 2 leave 1000 and set unLockCars2 to 1.
		if(carNo == 2){
			if(PlayerPrefs.GetInt("coins",0) >= 5000){
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins",0)-5000);
				coins.text = PlayerPrefs.GetInt("coins",0).ToString();
				PlayerPrefs.SetInt("unLockCars2",1);
				cars[2].transform.GetChild(0).gameObject.SetActive(false);
				spec[2].transform.GetChild(0).gameObject.SetActive(false);
				select.SetActive(true);
				unlock.SetActive(false);
			}
			else{
				print("not enough coins to unlock");
				// Stays visible until next or previous hides it.
				enoughCoins.SetActive(true);
			}
			
		}
		else if(carNo == 3){
			if(PlayerPrefs.GetInt("coins",0) >= 8000){
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins",0)-8000);
				coins.text = PlayerPrefs.GetInt("coins",0).ToString();
				PlayerPrefs.SetInt("unLockCars3",1);
				cars[3].transform.GetChild(0).gameObject.SetActive (false);
				spec[3].transform.GetChild(0).gameObject.SetActive(false);
				select.SetActive(true);
				unlock.SetActive(false);
			}
			else{
				print("not enough coins to unlock");
				enoughCoins.SetActive(true);
			}
			
		}
		if(carNo == 4){
			if(PlayerPrefs.GetInt("coins",0) >= 11000){
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins",0)-11000);
				coins.text = PlayerPrefs.GetInt("coins",0).ToString();
				PlayerPrefs.SetInt("unLockCars4",1);
				spec[4].transform.GetChild(0).gameObject.SetActive(false);
				cars[4].transform.GetChild(0).gameObject.SetActive (false);
				select.SetActive(true);
				unlock.SetActive(false);
			}
			else{
				print("not enough coins to unlock");
				enoughCoins.SetActive(true);
			}
			
		}
	}
}
