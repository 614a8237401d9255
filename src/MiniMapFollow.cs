/*
 * Each frame the minimap camera keeps its own x and height but copies the target's z, tracking it
 * along one axis.
 */
using UnityEngine;

public class MiniMapFollow : MonoBehaviour {

    public GameObject target;
    private float tempX, tempY, tempZ, rotateY, rotateZ;

    void Start()
    {

    }
    void Update()
    {
        tempX = transform.position.x;
        tempZ = target.transform.position.z;
        tempY = transform.position.y;

        transform.position = new Vector3(tempX, tempY, tempZ);
    }
}
