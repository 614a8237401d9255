/*
 * Hides its object waitTime seconds after each time it becomes enabled.
 */
using UnityEngine;
using System.Collections;

public class deactivate : MonoBehaviour {
    public float waitTime = 3;


    void OnEnable()
    {
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(waitTime);
        gameObject.SetActive(false);
    }
}
