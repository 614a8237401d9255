using UnityEngine;

/// <summary>
/// A box. It is on the truck while it touches the truck's collider named "carCollider". The player
/// walking into a box that is off the truck while carrying nothing picks it up, the reverse of
/// what placeBox does.
/// </summary>
public class PickBoxes : MonoBehaviour
{

    public GameObject playerBox;

    bool onTruck;

    public bool checkOnTruck()
    {
        return onTruck;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "carCollider")
        {
            onTruck = true;
        }
        else if (col.gameObject.tag == "Player" && !onTruck && !playerBox.activeSelf)
        {
            gameObject.SetActive(false);
            playerBox.SetActive(true);
            col.gameObject.GetComponent<Animator>().SetBool("Box", true);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "carCollider")
        {
            onTruck = false;
        }
    }
}
