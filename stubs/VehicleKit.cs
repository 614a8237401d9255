// Stand-in for the vehicle-physics kit's scripts that the game sets: the car's input axes, the camera
// rig's switch and the car list. The vehicle physics and camera rig are not rebuilt.
using UnityEngine;

public class AxisCarController : MonoBehaviour
{
    public float steerInputN, throttleInputN, brakeInputN;
}

public class CarCamerasController : MonoBehaviour
{
    public bool cam;
}

public class StartGame : MonoBehaviour
{
    public GameObject[] cars;
}
