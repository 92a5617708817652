/*
 * Exercises the race scene's position, lap and wrong-way labels by teleporting cars with host move
 * commands, then checks small per-frame behaviours in the menu and level 1. Checkpoints are the
 * corners of a 100 by 100 square, and Drive walks a car along them leg by leg.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The race (scene 2) and the small behaviours.</summary>
public class RaceAndSmallTests
{
	static readonly Vector3[] Checkpoints = { new Vector3 (0, 0, 0), new Vector3 (100, 0, 0), new Vector3 (100, 0, 100), new Vector3 (0, 0, 100) };

	/// <summary>Drives the car from checkpoint to checkpoint in steps of 20, a few frames each.</summary>
	static void Drive (string car, int firstLeg, int legs)
	{
		// Legs wrap modulo 4, so leg 3 runs from (0,0,100) back to the origin and leg 5 repeats
		// leg 1; each leg is covered in five 20-unit steps, 0.05 s apart.
		for (int leg = firstLeg; leg < firstLeg + legs; leg++) {
			Vector3 from = Checkpoints[leg % 4], to = Checkpoints[(leg + 1) % 4];
			for (int s = 1; s <= 5; s++) {
				Vector3 at = from + (to - from) * (s / 5f);
				Play.Run ("move " + car + " " + at.x + " 0 " + at.z, "wait 0.05");
			}
		}
	}

	[Fact]
	public void RaceStandings ()
	{
		Play.Fresh ();
		Play.Run ("load 2");
		Assert.True (Play.Active ("opponent1") && Play.Active ("opponent2"));
		// Stepping backwards onto the closing leg does not yet raise the wrong-way text.
		Play.Run ("move playerCar 0 0 20", "wait 0.05");
		Assert.Equal ("", Play.Text ("wrongWay"));
		Play.Run ("move playerCar 0 0 0", "wait 0.05");
		// Legs 0–2 and then 3–4 take the car around through the origin, moving the lap label from
		// 0/3 to 1/3.
		Drive ("playerCar", 0, 3);
		Assert.Equal ("1", Play.Text ("positionLabel"));
		Assert.Equal ("0/3", Play.Text ("lapsLabel"));
		Drive ("playerCar", 3, 2);
		Assert.Equal ("1/3", Play.Text ("lapsLabel"));

		// After 10.5 s the car jumps from (100,0,0) back to x 80, against the track, which raises
		// the wrong-way text and image; returning to x 100 clears both.
		Play.Run ("wait 10.5", "move playerCar 80 0 0", "wait 0.05");
		Assert.Equal ("WrongWay", Play.Text ("wrongWay"));
		Assert.True (Play.Active ("wrongWayImg"));
		Play.Run ("move playerCar 100 0 0", "wait 0.05");
		Assert.Equal ("", Play.Text ("wrongWay"));
		Assert.False (Play.Active ("wrongWayImg"));

		// Legs 1 to 7 pass the origin twice more to finish the third lap: time slows, stops 3 s
		// later, and the finish panel sits under the canvas.
		Drive ("playerCar", 1, 7);
		Assert.True (Time.timeScale < 1);
		Play.Run ("wait 3");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (100, PlayerPrefs.GetInt ("PlayerHealth"));
		Assert.Same (Play.Obj ("canvas").transform, Play.Obj ("GameFinishPanel(Clone)").transform.parent);
	}

	[Fact]
	public void TheCarFurtherAlongIsPlacedFirst ()
	{
		Play.Fresh (2);
		Play.Run ("wait 0.05");
		Assert.Equal ("1", Play.Text ("positionLabel"));
		// Moving opponent1 20 units ahead drops the player to second until the player reaches 40.
		Play.Run ("move opponent1 20 0 0", "wait 0.05");
		Assert.Equal ("2", Play.Text ("positionLabel"));
		Play.Run ("move playerCar 20 0 0", "wait 0.05", "move playerCar 40 0 0", "wait 0.05");
		Assert.Equal ("1", Play.Text ("positionLabel"));
	}

	[Fact]
	public void SmallBehaviours ()
	{
		Play.Fresh ();
		float turned = Play.Obj ("vehicle0").transform.localEulerAngles.y;
		Play.Run ("wait 1");
		// vehicle0 in the menu turns 250 degrees of local yaw per second.
		Assert.Equal (250, Play.Obj ("vehicle0").transform.localEulerAngles.y - turned, 0);

		Material material = Play.Get<Renderer> ("background").material;
		float[] offsets = new float[4];
		for (int i = 0; i < offsets.Length; i++) {
			Play.Run ("wait 0.016");
			offsets[i] = -material.mainTextureOffset.x;
		}
		for (int i = 1; i < offsets.Length; i++)
			Assert.Equal (offsets[i - 1] + 0.6f >= 1 ? -1 : offsets[i - 1] + 0.6f, offsets[i], 4);
		Assert.Contains (-1f, offsets);

		Play.Run ("load 1", "move RCC_Camera 180 3 100", "wait 0.02");
		Transform panel = Play.Obj ("Enemy1_B").GetComponent<EnemyController> ().enemyPanel.transform;
		Assert.Equal (0, panel.eulerAngles.y, 1);
		Play.Run ("move RCC_Camera 280 3 0", "move Enemy1_B 180 0 100", "wait 0.02");
		// With the camera and enemy both moved, the enemy panel's yaw changes from 0 to 135
		// degrees.
		Assert.Equal (135, panel.eulerAngles.y, 1);

		GameObject heli = Play.Obj ("Heli");
		Assert.NotEqual (Vector3.zero, heli.transform.localEulerAngles);
		Play.Run ("call Heli SetRotaion");
		Assert.Equal (Vector3.zero, heli.transform.localEulerAngles);
	}
}
