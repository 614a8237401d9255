/*
 * Watches for the object named "carCollider" staying in this trigger, fills a parking progress
 * image, and on completion runs level-specific parking logic keyed on the saved "LevelSelected".
 * Depending on the level it snaps GM.selectedCar onto this point and freezes the truck. It may
 * swap from truck to on-foot player with that player's camera and controls. It checks loaded boxes
 * through PickBoxes.checkOnTruck, then either advances NextTask or fails the level through
 * UIController. Fade covers the swap with a black image, briefly shows GM.putBoxes, then disables
 * this end point.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class truckEndPoint : MonoBehaviour
{

    public Camera playerCam;

    public Camera truckCam;

    public GameObject playerControls;

    public GameObject truckControls;

    public GameObject Player;

    public GameObject pos;

    public GameObject truck;

    public GameObject BlackImage;

    public GameObject playerBoxes;

    public GameObject particle;

    public GameObject UIcontroller;

    public Image ParkingImage;

    /// <summary>
    /// Set once parking completes, so OnTriggerStay ignores the car afterwards and park runs only
    /// once for this end point.
    /// </summary>
    bool parked;

    public GameManager GM;

    bool boxOnTruck;

    void OnTriggerStay(Collider col)
    {

        if (col.gameObject.name == "carCollider" && !parked)
        {
            ParkingImage.gameObject.SetActive(true);
            // Progress rises 0.2 per second while the car stays inside, so filling from 0 takes
            // about 5 seconds; Image.fillAmount is clamped to 0..1, which lets the exact
            // comparison with 1 succeed.
            ParkingImage.fillAmount += 0.2f * Time.deltaTime;
            if (ParkingImage.fillAmount == 1)
            {
                ParkingImage.fillAmount = 0f;
                ParkingImage.gameObject.SetActive(false);
                park();
                parked = true;
            }

        }

    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "carCollider")
        {
            // Leaving the trigger drops progress back to 0, so the car must stay inside for the
            // whole fill.
            ParkingImage.fillAmount = 0f;
        }
    }

    void park()
    {

        // Levels 1, 3 and 13 treat this point as arriving at the warehouse: the truck is parked
        // and the player continues on foot.
        if (PlayerPrefs.GetInt("LevelSelected", 1) == 1 || PlayerPrefs.GetInt("LevelSelected", 1) == 3 || PlayerPrefs.GetInt("LevelSelected", 1) == 13)
        {
            print("enter warehouse");

            GM.selectedCar.transform.position = transform.position;
            GM.selectedCar.transform.rotation = transform.rotation;

            // Freezing the truck's position keeps it in place while the player walks around it.
            truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
            Player.transform.position = pos.transform.position;
            Player.SetActive(true);
            truckControls.SetActive(false);

            GetComponent<NextTask>().ActiveTask();

            playerCam.gameObject.SetActive(true);
            truckCam.gameObject.SetActive(false);

            StartCoroutine(Fade());
        }

        else if (PlayerPrefs.GetInt("LevelSelected", 1) == 2 || PlayerPrefs.GetInt("LevelSelected", 1) == 4)
        {
            // Levels 2 and 4 pass only if all of GM.boxes[0..2] report being on the truck;
            // otherwise the level fails with a message.
            if (GM.boxes[0].GetComponent<PickBoxes>().checkOnTruck() && GM.boxes[1].GetComponent<PickBoxes>().checkOnTruck() && GM.boxes[2].GetComponent<PickBoxes>().checkOnTruck())
            {
                GetComponent<NextTask>().ActiveTask();
            }
            else
            {
                print("level failed");
                UIcontroller.GetComponent<UIController>().failText.text = "All boxes not delivered";
                UIcontroller.GetComponent<UIController>().levelFailed();
            }
        }

        else if (PlayerPrefs.GetInt("LevelSelected", 1) == 5)
        {
            GM.selectedCar.transform.position = transform.position;
            GM.selectedCar.transform.rotation = transform.rotation;
            GetComponent<NextTask>().ActiveTask();
        }

        else if (PlayerPrefs.GetInt("LevelSelected", 1) >= 6 && PlayerPrefs.GetInt("LevelSelected", 1) <= 12)
        {
            GetComponent<NextTask>().ActiveTask();
        }




        else if (PlayerPrefs.GetInt("LevelSelected", 1) == 14)
        {

            // Level 14 uses this script on several end points and tells them apart by this
            // object's name.
            if (this.gameObject.name == "truckEndPoint")
            {
                print("enter warehouse");

                GM.playerEnter.SetActive(false);

                GM.selectedCar.transform.position = transform.position;
                GM.selectedCar.transform.rotation = transform.rotation;

                truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
                Player.transform.position = pos.transform.position;
                Player.SetActive(true);
                Player.transform.GetChild(0).gameObject.SetActive(false);
                truckControls.SetActive(false);

                GetComponent<NextTask>().ActiveTask();

                playerCam.gameObject.SetActive(true);
                truckCam.gameObject.SetActive(false);

                StartCoroutine(Fade());
            }

            else if(this.gameObject.name == "truckEndPoint1")
            {

                int count = 0;

                // Counts boxes that are both loaded and active, hiding the first two found; with
                // boxes 0, 2 and 3 loaded, count ends at 3, boxes 0 and 2 are hidden and box 3
                // stays.
                for (int i = 0; i < 4; i++)
                {
                    if (GM.boxes[i].GetComponent<PickBoxes>().checkOnTruck() && GM.boxes[i].activeSelf)
                    {
                        count++;
                        if(count <= 2)
                        {
                            GM.boxes[i].SetActive(false);
                        }
                    }
                }

                // At least two loaded boxes are required; the player then starts on foot already
                // carrying a box and the drop-off particle is shown.
                if (count >= 2)
                {
                    playerBoxes.SetActive(true);

                    GM.playerEnter.SetActive(false);
                    GetComponent<NextTask>().ActiveTask();

                    GM.selectedCar.transform.position = transform.position;
                    GM.selectedCar.transform.rotation = transform.rotation;

                    truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
                    Player.transform.position = pos.transform.position;
                    Player.SetActive(true);
                    Player.GetComponent<Animator>().SetBool("Box", true);
                    Player.transform.GetChild(0).gameObject.SetActive(false);
                    truckControls.SetActive(false);

                    GetComponent<NextTask>().ActiveTask();

                    playerCam.gameObject.SetActive(true);
                    truckCam.gameObject.SetActive(false);

                    particle.SetActive(true);

                    StartCoroutine(Fade());
                }
                else
                {
                    print("level failed");
                    UIcontroller.GetComponent<UIController>().failText.text = "All boxes not delivered";
                    UIcontroller.GetComponent<UIController>().levelFailed();
                }
            }

            else
            {
                int count = 0;

                for(int i =0; i < 4; i++)
                {
                    if(GM.boxes[i].GetComponent<PickBoxes>().checkOnTruck() && GM.boxes[i].activeSelf)
                    {
                        count++;

                        if(count <= 2)
                        {
                            GM.boxes[i].SetActive(false);
                        }
                    }
                }

                // Other level 14 end points run the same two-box check, but turn player controls
                // on at once instead of waiting for Fade.
                if(count >= 2)
                {
                    playerBoxes.SetActive(true);

                    GM.playerEnter.SetActive(false);

                    GM.selectedCar.transform.position = transform.position;
                    GM.selectedCar.transform.rotation = transform.rotation;

                    truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
                    Player.transform.position = pos.transform.position;
                    Player.SetActive(true);
                    Player.GetComponent<Animator>().SetBool("Box", true);
                    Player.transform.GetChild(0).gameObject.SetActive(false);
                    truckControls.SetActive(false);
                    
                    playerCam.gameObject.SetActive(true);
                    truckCam.gameObject.SetActive(false);

                    playerControls.SetActive(true);
                    particle.SetActive(true);

                    // Marks the drop point under the particle as the final task, so delivering
                    // there ends the level sequence.
                    particle.transform.GetChild(0).GetComponent<dropPoint>().finalTask = true;

                    StartCoroutine(Fade());


                   
                }
                else
                {
                    print("level failed");
                    UIcontroller.GetComponent<UIController>().failText.text = "All boxes not delivered";
                    UIcontroller.GetComponent<UIController>().levelFailed();
                }
                
            }
        }

        else if (PlayerPrefs.GetInt("LevelSelected", 1) == 15 || PlayerPrefs.GetInt("LevelSelected", 1) == 16)
        {
            GetComponent<NextTask>().ActiveTask();
        }



    }

    IEnumerator Fade()
    {
        // The black screen stays up for 2.2 seconds to hide the teleport and camera switch. The
        // put-boxes prompt then shows for 1.5 seconds.
        BlackImage.SetActive(true);
        
        yield return new WaitForSeconds(2.2f);
        BlackImage.SetActive(false);
        GM.putBoxes.gameObject.SetActive(true);

        // Only levels 1, 3, 13 and 14 get player controls back here, after the black screen
        // clears.
        if (PlayerPrefs.GetInt("LevelSelected", 1) == 1 || PlayerPrefs.GetInt("LevelSelected", 1) == 3 || PlayerPrefs.GetInt("LevelSelected", 1) == 13 || PlayerPrefs.GetInt("LevelSelected", 1) == 14)
        {
            playerControls.SetActive(true);
        }
        yield return new WaitForSeconds(1.5f);
        GM.putBoxes.gameObject.SetActive(false);
        // Disabling this object also stops further trigger callbacks from this end point.
        gameObject.SetActive(false);
    }
}
