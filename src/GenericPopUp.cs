using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message popup: a title, a message and one button that carries out its action, then closes.
/// </summary>
public class GenericPopUp : MonoBehaviour
{
	public Text title_txt;
	public Text message_txt;
	public Text button_txt;
	string action;

	public void setPopUp (string title, string message, string button, string action)
	{
		title_txt.text = title;
		message_txt.text = message;
		button_txt.text = button;
		this.action = action;
	}

	public void ButtonPressed ()
	{
		if (action == "MissileReward") {
			Constants.SetTotalMissile (Constants.GetTotalMissile () + 3);
			MissileScreenUI missileScreen = FindObjectOfType<MissileScreenUI> ();
			if (missileScreen) {
				missileScreen.MissilesUI ();
			}
		} else if (action == "unlock_all") {
			VehicleSelection vehicleSelection = FindObjectOfType<VehicleSelection> ();
			if (vehicleSelection) {
				vehicleSelection.UnlockAll_Content ();
			}
		}
		Destroy (gameObject);
	}
}
