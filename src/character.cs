/*
 * Once it enters a trigger named "pick", the character plays its walk animation and moves toward
 * the first child of the "Car"-tagged object at one unit per second, stopping there.
 */
using UnityEngine;

public class character : MonoBehaviour {

    public GameObject car,carDoor;
    private bool move;
	void Start () {
        car = GameObject.FindGameObjectWithTag("Car");
        carDoor = car.transform.GetChild(0).gameObject;
	}
	
	void Update () {
	    if(move)
        {
            transform.position = Vector3.MoveTowards(transform.position, carDoor.transform.position, Time.deltaTime);
        }
	}
    void CharacterMove()
    {
        move = true;
        GetComponent<Animator>().SetBool("walk", true);
       
    }
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "pick")
        {
            CharacterMove();
        }
    }
}
