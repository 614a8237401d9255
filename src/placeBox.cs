/*
 * Handles the player dropping a carried box inside this trigger, with the behaviour chosen by the
 * saved "LevelSelected" value (default 1). A carried box is shown by playerBox being active. Each
 * drop hides playerBox and clears the animator's "Box" flag. It then either reveals the next
 * placed box in boxes or returns unplaced boxes to their boxesPos spots. Enough drops advance the
 * NextTask component on this same object.
 */
using UnityEngine;

using System.Collections;

public class placeBox : MonoBehaviour
{

    public GameObject[] boxes;

    public GameObject[] boxesPos;

    /// <summary>
    /// Number of boxes placed so far and index of the next boxes entry to reveal; nothing here
    /// resets it, so it keeps counting across drops.
    /// </summary>
    int i;

    public GameObject player;

    public GameObject playerBox;

    public GameObject nextask;

    public GameManager GM;

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Player")
        {

            // Levels 1 and 3 need three drops; an empty-handed player (playerBox inactive) changes
            // nothing.
            if (PlayerPrefs.GetInt("LevelSelected", 1) == 1 || PlayerPrefs.GetInt("LevelSelected", 1) == 3)
            {

                if (playerBox.activeSelf)
                {
                    boxes[i].SetActive(true);
                    i++;
                    player.GetComponent<Animator>().SetBool("Box", false);
                    playerBox.SetActive(false);

                    // i goes 0, 1, 2, 3 over three drops, so boxes[0..2] are shown before the
                    // delayed task advance starts.
                    if(i == 3)
                    {
                        StartCoroutine(place());
                    }
                }
            }

            else if(PlayerPrefs.GetInt("LevelSelected", 1) == 13)
            {
                if (playerBox.activeSelf)
                {
                    boxes[i].SetActive(true);
                    i++;
                    player.GetComponent<Animator>().SetBool("Box", false);
                    playerBox.SetActive(false);

                    if (i == 2)
                    {
                        StartCoroutine(place());
                    }
                }
            }

            else if (PlayerPrefs.GetInt("LevelSelected", 1) == 2 || PlayerPrefs.GetInt("LevelSelected", 1) == 4)
            {

                if (playerBox.activeSelf)
                {

                    // Here a drop acts as a reset: each of the first three boxes that is inactive
                    // is moved back to its matching boxesPos slot and shown again, while active
                    // boxes stay where they are.
                    for(int k = 0; k < 3; k++)
                    {
                        if (!boxes[k].activeSelf)
                        {
                            boxes[k].transform.position = boxesPos[k].transform.position;
                            boxes[k].SetActive(true);
                        }
                    }

                    player.GetComponent<Animator>().SetBool("Box", false);
                    playerBox.SetActive(false);
                }
            }

            else if(PlayerPrefs.GetInt("LevelSelected", 1) == 14)
            {
                if (playerBox.activeSelf)
                {
                    // Level 14 has two phases: before the truck is parked, drops fill boxes by
                    // index; once GM.parked is set, drops return loose boxes instead.
                    if (!GM.parked)
                    {
                        boxes[i].SetActive(true);
                        i++;
                        player.GetComponent<Animator>().SetBool("Box", false);
                        playerBox.SetActive(false);

                        // After the second drop, the player entry marker is shown and NextTask is
                        // repointed at nextask as a non-final task before being activated.
                        if (i == 2)
                        {
                            GM.playerEnter.SetActive(true);
                            GetComponent<NextTask>().finalTask = false;
                            GetComponent<NextTask>().next = nextask;
                            GetComponent<NextTask>().ActiveTask();
                        }
                    }

                    else if (GM.parked)
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            // Boxes already counted as on the truck by PickBoxes are left alone,
                            // so only the first four boxes that are neither active nor loaded are
                            // respawned.
                            if (!boxes[k].activeSelf && !boxes[k].GetComponent<PickBoxes>().checkOnTruck())
                            {
                                boxes[k].transform.position = boxesPos[k].transform.position;
                                boxes[k].SetActive(true);
                            }
                        }

                        player.GetComponent<Animator>().SetBool("Box", false);
                        playerBox.SetActive(false);
                    }

                }
            }

        }
            
    }

    /// <summary>
    /// Waits one second after the last box appears before advancing the task.
    /// </summary>
    IEnumerator place()
    {
        yield return new WaitForSeconds(1);
        GetComponent<NextTask>().ActiveTask();
    }
}
