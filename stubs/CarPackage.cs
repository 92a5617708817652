// Stand-in for the car physics package the game drives with (RCC_*): its behaviours are only
// switched on and off by the scripts, so they carry no driving; the camera holds its target and
// the settings hold the steering choice.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { }
public class RCC_CharacterController : MonoBehaviour { }
public class RCC_AICarController : MonoBehaviour { }
public class RCC_CameraConfig : MonoBehaviour { }
public class RCC_AIWaypointsContainer : MonoBehaviour { }

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCC_Settings
{
	static RCC_Settings instance;
	public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings ()); } }
	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}
