/*
 * Keeps this object pointed at the object tagged "playerArrow", searched again every frame,
 * turning it only around the vertical axis by forcing X to 270 and Z to 0 after LookAt.
 */
using UnityEngine;

public class playerArrow : MonoBehaviour {

    public GameObject look;

	void Start ()
    {

        if (GameObject.FindGameObjectWithTag("playerArrow"))
        {
            look = GameObject.FindGameObjectWithTag("playerArrow");
        }

	}
	
	void Update ()
    {

        if (GameObject.FindGameObjectWithTag("playerArrow"))
        {
            look = GameObject.FindGameObjectWithTag("playerArrow");
        }

        transform.LookAt(look.transform.position);
        Vector3 tempPos = transform.rotation.eulerAngles;
        tempPos.x = 270;
        tempPos.z = 0;
        transform.rotation = Quaternion.Euler(tempPos);

	}
}
