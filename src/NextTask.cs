using UnityEngine;

/// <summary>
/// Ends a task of a zone. A final task completes the level; any other shows next, the next task's
/// zone or objects.
/// </summary>
public class NextTask : MonoBehaviour
{

    public bool finalTask;

    public GameObject next;

    public void ActiveTask()
    {
        if (finalTask)
        {
            FindObjectOfType<UIController>().LevelComplete();
        }
        else
        {
            next.SetActive(true);
        }
    }
}
