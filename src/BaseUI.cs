using UnityEngine;

/// <summary>
/// Shared by the in-level screens: Home goes back to the menu.
/// </summary>
public class BaseUI : MonoBehaviour
{
	public void Home ()
	{
		// Called while time may be frozen, so normal time comes back first.
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}
}
