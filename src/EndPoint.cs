/*
 * Turns a trigger zone into a parking spot. While the object named "CarCollider" stays inside, a
 * radial image fills, and a full fill calls park. park snaps the car onto the spot, adds one to
 * GameManager.droppedCharacters, spawns a copy of C playing its exit animation and moves the door
 * to doorPos. The chrctrDropped coroutine then resets the door and frees the car, and after a
 * further wait it hides the character and shows next unless last is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EndPoint : MonoBehaviour {
	public GameManager GM;
	public GameObject charctr,dropPos,C,carControls,car,door,doorPos,parking;
	bool dropped;
	public bool last;
	public GameObject next;
	public Image ParkingImage;
	float rotationX,rotationY,rotationZ;
	public GameObject arr;
	// Use this for initialization
	void Start () {
		// On scene indices above 2 the door is found by its "door" tag, and on lower ones it must
		// be assigned in the Inspector.
		if(Application.loadedLevel >2){
			door = GameObject.FindGameObjectWithTag("door");
		}
	}
	void OnTriggerStay(Collider col){
		if (col.gameObject.name == "CarCollider") {
				ParkingImage.gameObject.SetActive(true);
				// Adds a third per second, and Image.fillAmount is clamped to 1, so the equality
				// check is reached after about 3 seconds inside.
				ParkingImage.fillAmount += (1f / 3) * Time.deltaTime;
				if (ParkingImage.fillAmount == 1) {
						park ();
				}
		} 
				
			
	}
	void OnTriggerExit(Collider col){
		if (col.gameObject.name == "CarCollider") {
			// Leaving resets progress, so the car must stay inside for the whole fill.
			ParkingImage.fillAmount = 0;
		}
		
	}
	void park(){
			// Disabling the trigger keeps OnTriggerStay from parking at this spot a second time.
			GetComponent<BoxCollider>().enabled = false;
			GM.droppedCharacters ++;
			ParkingImage.fillAmount = 0;
		ParkingImage.gameObject.SetActive(false);
		parking.SetActive(false);
		rotationX = car.transform.eulerAngles.x;
		rotationY = parking.transform.eulerAngles.y;
		rotationZ = car.transform.eulerAngles.z;
		// Keeps the car's height, pitch and roll, but takes x, z and heading from the parking
		// marker.
		car.transform.position = new Vector3(parking.transform.position.x, car.transform.position.y, parking.transform.position.z);
		car.transform.rotation = Quaternion.Euler(rotationX,rotationY,rotationZ);
			print ("characters "+GM.droppedCharacters);
			charctr = Instantiate(C, dropPos.transform.position, dropPos.transform.rotation) as GameObject;
			charctr.GetComponent<character>().enabled = false;
			charctr.GetComponent<Animator>().SetBool("exit",true);
			charctr.tag = "Untagged";
			charctr.GetComponent<BoxCollider>().enabled = false;
			carControls.SetActive(false);
			car.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			door.transform.position = doorPos.transform.position;
			door.transform.rotation = doorPos.transform.rotation;
			StartCoroutine (chrctrDropped());
	}
	IEnumerator chrctrDropped(){
		yield return new WaitForSeconds(2);
		dropped = false;
		// Scene indices 2 to 6 each have their own door pose, and any other index leaves the door
		// at doorPos.
		if(Application.loadedLevel == 2){
			door.transform.localPosition = new Vector3(0f,0f,0f);
			door.transform.localRotation = Quaternion.Euler(0,0,0);
		}
		else if( Application.loadedLevel == 3){
			door.transform.localPosition = new Vector3(0.258f,0.241f,0.193f);
			door.transform.localRotation = Quaternion.Euler(1.52f,0.34f,0);
			
		}	
		else if( Application.loadedLevel == 4){
			door.transform.localPosition = new Vector3(0.463f,0.179f,0.097f);
			door.transform.localRotation = Quaternion.Euler(0,0.14f,0);
			
		}	
		else if( Application.loadedLevel == 5){
			door.transform.localPosition = new Vector3(0.83f,0.22f,0.15f);
			door.transform.localRotation = Quaternion.Euler(1.5f,0.5f,0);
			
		}
		else if( Application.loadedLevel == 6){
			door.transform.localPosition = new Vector3(0.24f,0.21f,0.23f);
			door.transform.localRotation = Quaternion.Euler(0,-0.4f,0);
			
		}

		carControls.SetActive(true);
		car.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		car.GetComponent<Rigidbody>().isKinematic = false;
		yield return new WaitForSeconds(2);
		charctr.SetActive(false);
		if(!last){
			next.SetActive(true);
		}
	}	
}
