using UnityEngine;

/// <summary>
/// The player's weapons belong to it; the mine switches it off with the car.
/// </summary>
public class WeaponController : MonoBehaviour
{
}
