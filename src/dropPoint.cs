using UnityEngine;

/// <summary>
/// Level 14's drop point at a market. The player reaching it with boxes in hand sets them down; the
/// final one completes the level, any other lets the player go back to the truck.
/// </summary>
public class dropPoint : MonoBehaviour
{

    public bool finalTask;

    public GameObject playerBoxes;

    public GameManager GM;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && playerBoxes.activeSelf)
        {
            playerBoxes.SetActive(false);
            col.gameObject.GetComponent<Animator>().SetBool("Box", false);

            if (finalTask)
            {
                FindObjectOfType<UIController>().LevelComplete();
            }
            else
            {
                GM.playerEnter.SetActive(true);
            }
        }
    }
}
