/*
 * Handles boarding at a pick-up point. When a "Character"-tagged collider enters, it counts the
 * pick in the GameManager and runs a timed sequence that opens the door, hides the character and
 * hands control back to the car. The picked flag blocks repeat counts until driving is restored
 * 2.1 s in.
 */
using UnityEngine;
using System.Collections;

public class Picked : MonoBehaviour {

    public GameObject carControls;
    public GameObject door,car,character,doorPos ,pickPoint;
    public Camera cam1, cam2;
    public GameManager GM;
    private bool picked;
    public GameObject arrow;
    
    
    void Start()
    {
        car = GameObject.FindGameObjectWithTag("Car");
    }

	void OnTriggerEnter (Collider col) {
        if (!picked)
        {
            if (col.gameObject.tag == "Character")
            {
                
                picked = true;
                GM.pickedCharacters += 1;
                print("Picked " + GM.pickedCharacters);
                pickPoint.SetActive(false);
               character = col.gameObject;
                // Sets the animator's "car" flag for the boarding animation while the coroutine
                // waits.
                character.GetComponent<Animator>().SetBool("car", true);
                StartCoroutine(Startcar());
            }
        }
	}
    IEnumerator Startcar()
    {
        yield return new WaitForSeconds(1.5f);
        // At 1.5 s the door jumps to doorPos as its open pose; 0.6 s later the character is
        // hidden.
        door.transform.position = doorPos.transform.position;
        door.transform.rotation = doorPos.transform.rotation;
        yield return new WaitForSeconds(0.6f);
        character.SetActive(false);
        carControls.SetActive(true);

        // Undoes the position freeze that parking applied to the car's root Rigidbody, then brings
        // back the timer and the driving camera.
        transform.root.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        transform.root.GetComponent<Rigidbody>().isKinematic = false;
        GM.timer.SetActive(true);
        cam1.gameObject.SetActive(true);
        cam2.gameObject.SetActive(false);
        picked = false;
        yield return new WaitForSeconds(0.2f);
        // After another 0.2 s the door returns to a closed local pose chosen per scene index 2 to
        // 6; in any other scene it stays at doorPos.
        if (Application.loadedLevel == 2)
        {
            door.transform.localPosition = new Vector3(0, 0, 0);
            door.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (Application.loadedLevel == 3)
        {
            door.transform.localPosition = new Vector3(0.258f, 0.241f, 0.193f);
            door.transform.localRotation = Quaternion.Euler(new Vector3(1.52f, 0.34f, 0));

        }
        else if (Application.loadedLevel == 4)
        {
            door.transform.localPosition = new Vector3(0.463f, 0.179f, 0.097f);
            door.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0.14f, 0));
        }
        else if (Application.loadedLevel == 5)
        {
            door.transform.localPosition = new Vector3(0.83f, 0.22f, 0.15f);
            door.transform.localRotation = Quaternion.Euler(new Vector3(1.5f, 0.5f, 0));
        }
        else if (Application.loadedLevel == 6)
        {
            door.transform.localPosition = new Vector3(0.24f, 0.21f, 0.23f);
            door.transform.localRotation = Quaternion.Euler(new Vector3(0, -0.4f, 0));
        }
    }
}
