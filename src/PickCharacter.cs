/*
 * Marks a parking spot. While the car's collider stays inside, a fill image grows, and when it is
 * full the car is parked, the view switches to cam2 and the pick-up point turns on for a Picked
 * trigger to take over.
 */
using UnityEngine;

public class PickCharacter : MonoBehaviour {

    public GameObject carControls, car, door, doorPos ,parking,pickPoint;
    public Camera cam1, cam2;
    private float rotationX, rotationY, rotationZ;
    private Vector3 eulerAngles;
    public bool last, collide;
    public GameObject next;
    public UnityEngine.UI.Image ParkingImage;
    public GameManager GM;

    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "CarCollider")
        {
        }
    }
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.name == "CarCollider")
        {
            ParkingImage.gameObject.SetActive(true);
            // Image.fillAmount is clamped to 1, so at one third per second the equality holds
            // after about three seconds inside; leaving the trigger resets it to 0.
            ParkingImage.fillAmount += 1f / 3f * Time.deltaTime;
            if(ParkingImage.fillAmount ==1)
            {
                GM.timer.SetActive(false);
                park();
            }
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "CarCollider")
        {
            ParkingImage.fillAmount = 0;
        }

    }
    void park()
    {
        car.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        collide = false;
        ParkingImage.fillAmount = 0;
        ParkingImage.gameObject.SetActive(false);
        parking.SetActive(false);
        print("pick");
        pickPoint.SetActive(true);
        // Keeps the car's own pitch and roll but takes the spot's yaw, then snaps x and z onto the
        // spot while the height stays.
        rotationX = car.transform.eulerAngles.x;
        rotationY = parking.transform.eulerAngles.y;
        rotationZ = car.transform.eulerAngles.z;
        car.transform.rotation = Quaternion.Euler(rotationX, rotationY, rotationZ);
        car.transform.position = new Vector3(parking.transform.position.x, car.transform.position.y, parking.transform.position.z);
        cam1.gameObject.SetActive(false);
        cam2.gameObject.SetActive(true);
        carControls.SetActive(false);
        // Disabling this trigger stops OnTriggerStay from parking again; unless this is the last
        // spot, the next one is enabled.
        gameObject.GetComponent<BoxCollider>().enabled = false;


        if (!last )
        {
            next.SetActive(true);
        }
       
    }
}
