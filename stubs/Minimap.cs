// Stand-in for the minimap package: a marker behaviour and the map canvas that follows the player.
using UnityEngine;

public class MapMarker : MonoBehaviour { }

public class MapCanvasController : MonoBehaviour
{
	public Transform playerTransform;
}
