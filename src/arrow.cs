/*
 * Each frame points at the "arrowLook"-tagged object if there is one, then forces pitch to -90 and
 * roll to 0, so only its yaw follows the target.
 */
using UnityEngine;

public class arrow : MonoBehaviour {

    public GameObject look;

    void Start()
    {
        if (GameObject.FindGameObjectWithTag("arrowLook"))
        {
            look = GameObject.FindGameObjectWithTag("arrowLook");
        }
    }

    void Update()
    {
        if (GameObject.FindGameObjectWithTag("arrowLook"))
        {
            look = GameObject.FindGameObjectWithTag("arrowLook");
            transform.LookAt(look.transform.position);
        }
        Vector3 tmp = transform.rotation.eulerAngles;
        tmp.x = -90;
        tmp.z = 0;
        transform.rotation = Quaternion.Euler(tmp);
    }
}
