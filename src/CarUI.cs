/*
 * Maps on-screen button presses onto the input fields of the AxisCarController that GameManager
 * assigns to SelectedCar. Steering uses -1, 0 and 1, and throttle and brake use 0 or 1. Park hands
 * control from the vehicle to Player: it freezes the vehicle and swaps cameras and control panels.
 * A coroutine then enables the player controls after a black screen.
 */
using UnityEngine;
using System.Collections;

public class CarUI : MonoBehaviour {
	public AxisCarController SelectedCar;
	public GameObject Player,truckControls,pos,playerControls;
	public GameObject BlackImage,brakeLight,brakeLight2;
	public Camera playerCam,truckCam;
	public GameManager GM;
	public void SteerLeft(){		
		SelectedCar.steerInputN = -1;
	}
	public void NoSteer(){		
		SelectedCar.steerInputN = 0;
	}
	public void SteerRight(){		
		SelectedCar.steerInputN = 1;		
	}
	public void Accelerate(){		
		SelectedCar.throttleInputN = 1;
		print ("Acc");
	}
	public void NoAccelerate(){
		SelectedCar.throttleInputN = 0;
	}
	public void Brake(){
		// Brake lights are toggled only on levels 1 to 4, 13 and 14 and only for saved car 1 or 4,
		// the pickup-truck cases in GameManager. Every other case only sets the brake input.
		if(PlayerPrefs.GetInt("LevelSelected",1)==1 ||PlayerPrefs.GetInt("LevelSelected",1)==2 ||PlayerPrefs.GetInt("LevelSelected",1)==3 ||PlayerPrefs.GetInt("LevelSelected",1)==4 ||PlayerPrefs.GetInt("LevelSelected",1)==13 ||PlayerPrefs.GetInt("LevelSelected",1)==14){
			if(PlayerPrefs.GetInt("carSelected",1)==1){
				brakeLight.SetActive(true);
			}
			else if(PlayerPrefs.GetInt("carSelected",1)==4){
				brakeLight2.SetActive(true);
			}
		}
		print ("BAcc");
		SelectedCar.brakeInputN = 1;
	}
	public void NoBrake(){
		if(PlayerPrefs.GetInt("LevelSelected",1)==1 ||PlayerPrefs.GetInt("LevelSelected",1)==2 ||PlayerPrefs.GetInt("LevelSelected",1)==3 ||PlayerPrefs.GetInt("LevelSelected",1)==4 ||PlayerPrefs.GetInt("LevelSelected",1)==13 ||PlayerPrefs.GetInt("LevelSelected",1)==14){
			if(PlayerPrefs.GetInt("carSelected",1)==1){
				brakeLight.SetActive(false);
			}
			else if(PlayerPrefs.GetInt("carSelected",1)==4){
				brakeLight2.SetActive(false);
			}
		}
		SelectedCar.brakeInputN = 0;
	}
	public void Park(){
		// FreezeAll stops the vehicle's rigidbody from moving or rotating while Player is active.
		GM.parked = true;
				SelectedCar.GetComponent<Rigidbody>().constraints= RigidbodyConstraints.FreezeAll;
				Player.transform.position = pos.transform.position;
				Player.SetActive(true);
				Player.transform.GetChild(0).gameObject.SetActive(false);
				truckControls.SetActive(false);
				playerCam.gameObject.SetActive(true);
				truckCam.gameObject.SetActive(false);
				StartCoroutine(Fade ());

	}
	/// <summary>
	/// Keeps BlackImage up for 2.2 seconds before enabling playerControls, so that input arrives
	/// only after the screen clears.
	/// </summary>
	IEnumerator Fade(){
		BlackImage.SetActive(true);
		yield return new WaitForSeconds(2.2f);
		playerControls.SetActive(true);
		BlackImage.SetActive(false);

	}
	public void cameraChange(){		
		truckCam.GetComponent<CarCamerasController>().cam = true;
	}
}
