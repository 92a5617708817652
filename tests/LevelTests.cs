/*
 * Drives scene 1 through scripted runs and checks what the game's scripts leave behind: UI labels,
 * active flags, health and fill values, prefs and spawned clones. Every test starts with
 * Play.Fresh, then feeds Play.Run command strings such as move, key, release, touch, call, wait
 * and load, and reads state back through Play.Obj, Get, Text, Active, Exists and Near. Game state
 * lives in statics such as GameController.Instance, PlayerPrefs, Time.timeScale and Engine's
 * lists. A test that must change a setting before the level builds therefore uses Fresh() followed
 * by "load 1" instead of Fresh(1). Waits are in seconds of game time, and several asserts rest on
 * lines the scripts print to the log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level, scene 1.</summary>
public class LevelTests
{
	/// <summary>
	/// The player car clone that the Fresh(1) tests look up. LevelStart sets SelectedVehicle to 2
	/// and then finds Player2(Clone) instead, so the digit follows the chosen vehicle.
	/// </summary>
	const string Player = "Player0(Clone)";

	/// <summary>
	/// Player health is the scrollbar size, 1 when full. The tests below expect it to drop by 0.02
	/// for a rifle shot, 0.05 for a missile, and 0.1 for a grenade or mine.
	/// </summary>
	static float Health () { return Play.Get<Scrollbar> ("playerHealthSlider").size; }
	/// <summary>
	/// An enemy's health is read as its bar's fill amount, which is 1 when the enemy is untouched.
	/// </summary>
	static float EnemyFill (string enemy) { return Play.Obj (enemy).GetComponent<EnemyController> ().healthSlider.fillAmount; }

	/// <summary>Kills enemies from 100 away, out of their reach, two missiles each.</summary>
	static string Kill (int count)
	{
		// EnemyBehaviour shows that an enemy 100 away never fires. PlayerWeapons shows that one
		// missile takes 0.5 off a bar, so the two missiles of each pass empty a full one.
		string log = Play.Run ("move " + Player + " 150 0 -100");
		for (int i = 0; i < count; i++)
			log += Play.Run ("call UIManager MissileBtn", "call UIManager MissileBtn", "wait 0.1");
		return log;
	}

	[Fact]
	public void LevelStart ()
	{
		Play.Fresh ();
		// Set before "load 1" so that the level spawns car 2.
		GameController.Instance.SelectedVehicle = 2;
		string log = Play.Run ("load 1");
		GameObject player = Play.Obj ("Player2(Clone)");
		// The car stands at the first spawn point and is wired to the car camera and the mini-map.
		// The target label starts at 0/5, the timer at 120 and the missiles at 10, and only
		// enemies A and B start active.
		Assert.True (Play.Near ("Player2(Clone)", Play.Obj ("PlayerPos1").transform.position));
		Assert.True (player.GetComponent<RCC_CarControllerV3> ().enabled);
		Assert.Same (player.transform, Play.Get<RCC_Camera> ("RCC_Camera").playerCar);
		Assert.Same (player.transform, Play.Get<MapCanvasController> ("miniMap").playerTransform);
		Assert.Equal ("0/5", Play.Text ("TargetStatus_lbl"));
		Assert.Equal ("120", Play.Text ("timer_lbl"));
		Assert.Equal ("10", Play.Text ("missileCount_txt"));
		Assert.True (Play.Active ("controlpanel"));
		Assert.Equal (new[] { true, true, false, false, false }, "ABCDE".Select (t => Play.Active ("Enemy1_" + t)));
		Assert.Contains ("Analytics: screen hit Ingame Screen", log);
		// 5.5 s off 120 leaves 114.5, which the label shows as 114.
		log += Play.Run ("wait 5.5");
		Assert.Equal ("114", Play.Text ("timer_lbl"));
		// Engine prints each exception a script throws as an "Error:" line, so this also catches
		// any script failure during the run.
		Assert.DoesNotContain ("Error", log);
	}

	[Fact]
	public void PlayerWeapons ()
	{
		Play.Fresh (1);
		// Per EnemyBehaviour's note, -60 is 60 from B, so this spot is 30 from B. Holding F for
		// 0.5 s takes 0.2 off B's bar (1 to 0.8). The fire button held for 0.25 s then takes 0.1
		// more (0.8 to 0.7), the same 0.4 per second.
		Play.Run ("move " + Player + " 180 0 -30", "key F", "wait 0.5", "release F", "wait 0.5");
		Assert.Equal (0.8f, EnemyFill ("Enemy1_B"), 3);
		Play.Run ("call UIManager FireBtn true", "wait 0.25", "call UIManager FireBtn false", "wait 0.5");
		Assert.Equal (0.7f, EnemyFill ("Enemy1_B"), 3);

		// G fires one missile: the count drops from 10 to 9 and B's bar from 0.7 to 0.2.
		Play.Run ("key G", "wait 0.05", "release G", "wait 0.05");
		Assert.Equal (9, Constants.GetTotalMissile ());
		Assert.Equal ("9", Play.Text ("missileCount_txt"));
		Assert.Equal (0.2f, EnemyFill ("Enemy1_B"), 3);
		// With the count at 0 the missile button does nothing, so the bar stays at 0.2 and the
		// label shows 0.
		Constants.SetTotalMissile (0);
		Play.Run ("call UIManager MissileBtn", "wait 0.05");
		Assert.Equal (0.2f, EnemyFill ("Enemy1_B"), 3);
		Assert.Equal ("0", Play.Text ("missileCount_txt"));
	}

	[Fact]
	public void EnemyBehaviour ()
	{
		Play.Fresh (1);
		// 60 from B; A, 67 away, never fires.
		Play.Run ("move " + Player + " 180 0 -60");
		// B stays silent for the first 0.5 s and fires exactly once in the next 0.02 s. It has
		// turned to yaw 180, since the player lies straight down -z from it.
		Assert.DoesNotContain ("Shoot", Play.Run ("wait 0.5"));
		Assert.Single (Play.Run ("wait 0.02").Split ('\n'), l => l == "Shoot");
		Assert.Equal (180, Play.Obj ("Enemy1_B").transform.eulerAngles.y, 1);
		Assert.Equal (1f, Health ());
		// The shot lands within 0.4 s and takes 0.02 off full health.
		Play.Run ("wait 0.4");
		Assert.Equal (0.98f, Health (), 3);

		// From 100 away B stays silent for a whole 2 s.
		Play.Run ("move " + Player + " 180 0 -100");
		Assert.DoesNotContain ("Shoot", Play.Run ("wait 2"));
	}

	[Fact]
	public void EachEnemyTypeSetsUp ()
	{
		Play.Fresh (1);
		// C, D and E start inactive, so they are switched on here and given a short wait to set
		// up.
		foreach (char t in "CDE")
			Play.Obj ("Enemy1_" + t).SetActive (true);
		Play.Run ("wait 0.05");
		EnemyController[] enemies = "ABCDE".Select (t => Play.Get<EnemyController> ("Enemy1_" + t)).ToArray ();
		// A alone hides its panel. Among B to E, only B shows the rifle and only C shows the
		// rocket.
		Assert.Equal (new[] { false, true, true, true, true }, enemies.Select (e => e.enemyPanel.activeSelf));
		Assert.Equal (new[] { true, false, false, false }, enemies.Skip (1).Select (e => e.rifle.activeSelf));
		Assert.Equal (new[] { false, true, false, false }, enemies.Skip (1).Select (e => e.rocket.activeSelf));
		// Enemy i wears vehicle texture i on its collider's renderer, and its model's third
		// material takes one of the enemy textures.
		for (int i = 0; i < 5; i++) {
			Assert.Same (enemies[i].vehicleTextures[i], enemies[i].enemyCollider.GetComponent<MeshRenderer> ().material.mainTexture);
			Assert.Contains (enemies[i].enemyModel.GetComponent<SkinnedMeshRenderer> ().materials[2].mainTexture, enemies[i].enemyTextures);
		}
	}

	[Fact]
	public void MissileEnemyFiresEvery51Frames ()
	{
		Play.Fresh (1);
		Play.Obj ("Enemy1_C").SetActive (true);
		// 67 from C, 85 from B.
		Play.Run ("move " + Player + " 240 0 -60", "wait 0.02");
		// 0.02 + 0.82 = 0.84 s, just under 51 frames at 60 a second (0.85 s), so C has not fired
		// yet. The next 0.02 s crosses that mark.
		Assert.DoesNotContain ("Shoot", Play.Run ("wait 0.82"));
		Assert.Contains ("Shoot", Play.Run ("wait 0.02"));
		Play.Run ("wait 0.4");
		// One missile hit takes 0.05 off full health.
		Assert.Equal (0.95f, Health (), 3);
	}

	[Fact]
	public void GrenadeAndMineEnemiesThrowWithin50 ()
	{
		Play.Fresh (1);
		Play.Obj ("Enemy1_D").SetActive (true);
		Play.Obj ("Enemy1_E").SetActive (true);
		// D and E throw nothing in the first 3.3 s, and both have thrown by 4.6 s. The grenade
		// appears 2 above D's hand position.
		Play.Run ("move " + Player + " 255 0 -45", "wait 3.3");
		Assert.False (Play.Exists ("Grenade(Clone)") || Play.Exists ("Mine(Clone)"));
		Play.Run ("wait 1.3");
		Assert.True (Play.Near ("Grenade(Clone)", Play.Obj ("Enemy1_D").GetComponent<EnemyController> ().enemyHandPos.transform.position + Vector3.up * 2));
		Assert.True (Play.Exists ("Mine(Clone)"));

		Play.Fresh (1);
		Play.Obj ("Enemy1_D").SetActive (true);
		// From (240, 0, -55) D throws nothing in 5 s, which the test name puts down to being more
		// than 50 away.
		Play.Run ("move " + Player + " 240 0 -55", "wait 5");
		Assert.False (Play.Exists ("Grenade(Clone)"));
	}

	[Fact]
	public void GrenadeAndMineHits ()
	{
		Play.Fresh (1);
		Play.Obj ("Enemy1_D").SetActive (true);
		// Shoot is called directly, so a grenade exists without waiting for D's own timing.
		Play.Run ("wait 0.02", "call Enemy1_D Shoot", "move Grenade(Clone) 3 0 0");
		// Taken before the touch, because the grenade is gone afterwards and this reference is the
		// only way left to check the explosion.
		GameObject explosion = Play.Obj ("Grenade(Clone)").GetComponent<Grenade> ().explosionObj;
		Play.Run ("touch Grenade(Clone) " + Player, "wait 0.02");
		// One hit takes health from 1 to 0.9. The explosion is detached from the grenade and its
		// Detonator is enabled.
		Assert.Equal (0.9f, Health (), 3);
		Assert.Null (explosion.transform.parent);
		Assert.True (explosion.GetComponent<Detonator> ().enabled);
		Assert.False (Play.Exists ("Grenade(Clone)"));

		// An enemy within 5 is skipped: the player still takes the damage, and it explodes once.
		string log = Play.Run ("call Enemy1_D Shoot", "move " + Player + " 150 0 4", "move Grenade(Clone) 150 0 2", "touch Grenade(Clone) " + Player, "wait 0.02");
		// The second hit takes 0.9 to 0.8, and exactly one explosion line reports the grenade's
		// own spot.
		Assert.Equal (0.8f, Health (), 3);
		Assert.Single (log.Split ('\n'), l => l.StartsWith ("Explosion at (150, 0, 2)"));
		Assert.False (Play.Exists ("Grenade(Clone)"));
	}

	[Fact]
	public void MineThrowsTheCar ()
	{
		Play.Fresh (1);
		Play.Obj ("Enemy1_E").SetActive (true);
		Play.Run ("move " + Player + " 255 0 -45", "wait 4.6");
		// A mine touched by an enemy stays in place and does no damage to the player.
		Play.Run ("touch Mine(Clone) Enemy1_A", "wait 0.02");
		Assert.True (Play.Exists ("Mine(Clone)"));
		Assert.Equal (1f, Health ());

		// Touching the player logs the hit, takes 0.1, throws the car upward, disables its
		// driving, camera, weapon and player scripts, and removes the mine.
		string log = Play.Run ("touch Mine(Clone) " + Player, "wait 0.02");
		Assert.Contains ("mine collide with player", log);
		Assert.Equal (0.9f, Health (), 3);
		GameObject player = Play.Obj (Player);
		Assert.True (player.GetComponent<Rigidbody> ().velocity.y > 0);
		Assert.False (player.GetComponent<RCC_CarControllerV3> ().enabled || player.GetComponent<RCC_CameraConfig> ().enabled
			|| player.GetComponent<WeaponController> ().enabled || player.GetComponent<PlayerController> ().enabled);
		Assert.False (Play.Exists ("Mine(Clone)"));
		// With those scripts off, neither F nor the missile button does anything: the missiles
		// stay at 10 and every active enemy's bar stays full.
		Play.Run ("key F", "wait 0.5", "release F", "call UIManager MissileBtn", "wait 0.05");
		Assert.Equal (10, Constants.GetTotalMissile ());
		Assert.All ("ABE".Select (t => EnemyFill ("Enemy1_" + t)), fill => Assert.Equal (1f, fill));
	}

	[Fact]
	public void EnemyDeath ()
	{
		Play.Fresh (1);
		GameObject enemy = Play.Obj ("Enemy1_A");
		EnemyController controller = enemy.GetComponent<EnemyController> ();
		RCC_AICarController car = enemy.GetComponent<RCC_AICarController> ();
		GameObject[] debris = enemy.GetComponent<Destroyer> ().Obj;
		GameObject explosion = enemy.GetComponent<Destroyer> ().explosionObj;
		// Three missiles are fired at A, yet only one explosion line appears at its spot (150, 0,
		// 0).
		string log = Play.Run ("move " + Player + " 150 0 -100", "call UIManager MissileBtn", "call UIManager MissileBtn", "call UIManager MissileBtn", "wait 0.1");
		Assert.Single (log.Split ('\n'), l => l.StartsWith ("Explosion at (150, 0, 0)"));
		// Object's implicit bool is false once the enemy is destroyed, while the references taken
		// earlier can still be read.
		Assert.False (enemy);
		Assert.False (controller.enabled || car.enabled);
		Assert.Null (explosion.transform.parent);
		// Each debris piece is detached and carries a BoxCollider and a Rigidbody.
		Assert.All (debris, d => Assert.True (d.transform.parent == null && d.GetComponent<BoxCollider> () && d.GetComponent<Rigidbody> ()));
		Assert.Equal ("1/5", Play.Text ("TargetStatus_lbl"));
		// A single cash clone drops where A died, worth one of 100 to 500. Enemy C takes A's place
		// there.
		Assert.Single (Engine.Objects, go => go.name == "Cash(Clone)");
		Assert.True (Play.Near ("Cash(Clone)", new Vector3 (150, 0, 0)));
		Assert.Contains (Play.Get<MoneyPack> ("MoneyStack").SpecificCarCash, new[] { 100, 200, 300, 400, 500 });
		Assert.True (Play.Active ("Enemy1_C") && Play.Near ("Enemy1_C", new Vector3 (150, 0, 0)));
		// The debris is still there right after the kill and gone within 5 s.
		Assert.True (debris[0]);
		Play.Run ("wait 5");
		Assert.False (debris[0] || debris[1]);
	}

	[Fact]
	public void CashPickup ()
	{
		Play.Fresh (1);
		Kill (1);
		// Read before pickup, since pickup is what this test checks.
		int cash = Play.Get<MoneyPack> ("MoneyStack").SpecificCarCash;
		PlayerPrefs.SetInt ("TotalCash", 1000);
		// A touch between enemy B and the cash collects nothing and the total stays at 1000. Only
		// the player's touch adds the amount (1000 + cash).
		Play.Run ("touch Enemy1_B MoneyStack", "wait 0.02");
		Assert.True (Play.Exists ("Cash(Clone)"));
		Assert.Equal (1000, Constants.GetTotalCash ());

		Play.Run ("touch " + Player + " MoneyStack", "wait 0.02");
		Assert.Equal (cash.ToString (), Play.Text ("cashCollect_lbl"));
		Assert.Equal (1000 + cash, Constants.GetTotalCash ());
		Assert.False (Play.Exists ("Cash(Clone)"));
	}

	[Fact]
	public void LevelComplete ()
	{
		Play.Fresh (1);
		Kill (1);
		// The first kill's cash is picked up so that the earned total read next includes it.
		Play.Run ("touch " + Player + " MoneyStack");
		int cash = Play.Get<UIManager> ("UIManager").TotalCashEarn;
		// Four more kills reach 5/5 and show the ending message.
		Kill (4);
		Assert.Equal ("All Suspects are Apprehended!", Play.Text ("EndingMsg_txt"));
		float left = Play.Get<UIManager> ("UIManager").timerCounter;
		// Counting finishes without a sound controller too.
		GameController.Instance.soundController = null;
		// The complete screen appears between 4.9 and 5.1 s after the last kill.
		Play.Run ("wait 4.9");
		Assert.False (Play.Exists ("LevelCompleteUI(Clone)"));
		Play.Run ("wait 0.2");
		Assert.Same (Play.Obj ("UIParent").transform, Play.Obj ("LevelCompleteUI(Clone)").transform.parent);
		Play.Run ("wait 3");
		// The time bonus is half the seconds left, rounded by Convert.ToInt16 to the nearest
		// value, ties to even. For example, 87.3 left gives 43.65, so 44, and 85 left gives 42.5,
		// so 42.
		int timer = System.Convert.ToInt16 ((left / 100f) * 50);
		Assert.Equal (cash.ToString (), Play.Text ("coin_lbl"));
		Assert.Equal (timer.ToString (), Play.Text ("LevelCompleteUI_timer_lbl"));
		Assert.Equal ((cash + timer).ToString (), Play.Text ("total_lbl"));
		Assert.True (Play.Active ("btnPanel"));
		// The coins plus the time bonus are saved as the score, and level 2 is unlocked.
		Assert.Equal (cash + timer, PlayerPrefs.GetInt ("player_score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelUnlock_2"));

		// NextLevel moves on to level 2: the target label resets, the player stands at PlayerPos2
		// and the control panel is hidden.
		Play.Run ("call LevelCompleteUI(Clone) NextLevel", "wait 0.05");
		Assert.Equal (2, GameController.Instance.SelectedLevel);
		Assert.Equal ("0/5", Play.Text ("TargetStatus_lbl"));
		Assert.True (Play.Near (Player, Play.Obj ("PlayerPos2").transform.position));
		Assert.False (Play.Active ("controlpanel"));
	}

	[Fact]
	public void LastLevelUnlocksTheNextMissionAndHomeOpensTheMenu ()
	{
		Play.Fresh ();
		GameController.Instance.SelectedLevel = 10;
		// Completing level 10 unlocks mission 2 instead of level 11. NextLevel then keeps level 10
		// and leaves the complete screen up.
		Play.Run ("load 1", "call UIManager GameCompleted", "wait 0.1", "call LevelCompleteUI(Clone) NextLevel", "wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("MissionUnlock_2"));
		Assert.False (PlayerPrefs.HasKey ("LevelUnlock_11"));
		Assert.Equal (10, GameController.Instance.SelectedLevel);
		Assert.True (Play.Exists ("LevelCompleteUI(Clone)"));

		// The loading panel shows at once. Scene 0 loads between 0.9 and 1.1 s later.
		Play.Run ("call LevelCompleteUI(Clone) showLoadingScreen");
		Assert.True (Play.Active ("ref_loading"));
		Play.Run ("wait 0.9");
		Assert.Equal (1, Application.loadedLevel);
		Play.Run ("wait 0.2");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void GameOver ()
	{
		Play.Fresh (1);
		// 100 damage ends the game: the game-over screen goes under UIParent, time freezes and the
		// player car is removed.
		string log = Play.Run ("call " + Player + " TakeDamage 100", "wait 0.05");
		Assert.Same (Play.Obj ("UIParent").transform, Play.Obj ("GameOverUI(Clone)").transform.parent);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("Analytics: screen hit GameOver Screen", log);
		Assert.False (Play.Exists (Player));

		// Leaving from game over restores timeScale to 1 at once, and the menu scene loads within
		// 1.1 s.
		Play.Run ("call GameOverUI(Clone) showLoadingScreen");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Play.Active ("GameOverUI_ref_loading"));
		Play.Run ("wait 1.1");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void GameOverWhenTimeRunsOut ()
	{
		Play.Fresh (1);
		// With 1 s left, the failure message shows after 1.05 s. The game-over screen appears
		// between 2.95 and 3.15 s in total.
		Play.Get<UIManager> ("UIManager").timerCounter = 1;
		Play.Run ("wait 1.05");
		Assert.Equal ("You Are failed to complete this misison", Play.Text ("EndingMsg_txt"));
		Play.Run ("wait 1.9");
		Assert.False (Play.Exists ("GameOverUI(Clone)"));
		Play.Run ("wait 0.2");
		Assert.True (Play.Exists ("GameOverUI(Clone)"));
	}

	[Fact]
	public void Pause ()
	{
		Play.Fresh (1);
		UIManager ui = Play.Get<UIManager> ("UIManager");
		// While paused, timeScale is 0 and the timer holds still. After Resume it counts down
		// again.
		Play.Run ("call UIManager PauseBtnPressed");
		float timer = ui.timerCounter;
		Play.Run ("wait 1");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Play.Active ("pausePanel"));
		Assert.Equal (timer, ui.timerCounter);
		Play.Run ("call pausePanel Resume", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Play.Active ("pausePanel"));
		Assert.True (ui.timerCounter < timer);

		// PauseHome shows the loading panel and reaches scene 0 within 4.3 s.
		Play.Run ("call UIManager PauseBtnPressed", "call pausePanel PauseHome");
		Assert.True (Play.Active ("loadingBG"));
		string log = Play.Run ("wait 4.3");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Contains ("Next Screen Calling", log);
	}

	[Fact]
	public void ControlSwitching ()
	{
		Play.Fresh (1);
		// The button toggles WhichCarControlSelect between 1 and 0, in step with the accelerometer
		// setting, and hides the control panel. TiltControl below sets tilt directly.
		Play.Run ("call UIManager ControlSwitchingBtnClicked");
		Assert.Equal (1, PlayerPrefs.GetInt ("WhichCarControlSelect"));
		Assert.True (RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False (Play.Active ("controlpanel"));
		Play.Run ("call UIManager ControlSwitchingBtnClicked");
		Assert.Equal (0, PlayerPrefs.GetInt ("WhichCarControlSelect"));
		Assert.False (RCC_Settings.Instance.useAccelerometerForSteering);
		Play.Obj ("controlpanel").SetActive (true);
		Play.Run ("call UIManager TiltControl");
		Assert.True (RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False (Play.Active ("controlpanel"));
	}

	[Fact]
	public void CarReset ()
	{
		Play.Fresh (1);
		GameObject player = Play.Obj (Player);
		// With the car tipped on its side, RefreshBtn lifts it by 3 (y from 1 to 4) and zeroes its
		// rotation.
		player.transform.localEulerAngles = new Vector3 (0, 30, 90);
		Play.Run ("move " + Player + " 5 1 5", "call UIManager RefreshBtn");
		Assert.True (Play.Near (Player, new Vector3 (5, 4, 5)));
		Assert.Equal (Vector3.zero, player.transform.eulerAngles);

		Play.Run ("call " + Player + " RefreshClicked");
		Assert.True (Play.Near (Player, new Vector3 (5, 4, 5)));
		// After touching ResetPoint1, a refresh from (40, 0, 40) brings the car back to that
		// point.
		Play.Run ("touch " + Player + " ResetPoint1", "move " + Player + " 40 0 40", "call " + Player + " RefreshClicked");
		Assert.True (Play.Near (Player, Play.Obj ("ResetPoint1").transform.position));
	}

	[Fact]
	public void Quit ()
	{
		Play.Fresh (1);
		PlayerPrefs.SetInt ("AppOnceOpeningStatus", 1);
		// Escape quits and clears AppOnceOpeningStatus back to 0.
		Play.Run ("key Escape", "wait 0.05");
		Assert.True (Engine.HasQuit);
		Assert.Equal (0, PlayerPrefs.GetInt ("AppOnceOpeningStatus"));
	}

	[Fact]
	public void WaveSpawning ()
	{
		Play.Fresh (1);
		GameSceneController scene = Play.Get<GameSceneController> ("GameSceneController");
		// The first call spawns nothing. Each later call, made after enemyWaveCount is put back to
		// 0, spawns one Enemy(Clone) at enemyPos and sets the count to 1.
		Play.Run ("call GameSceneController GenerateEnemy 0");
		Assert.False (Play.Exists ("Enemy(Clone)"));
		string types = "";
		for (int i = 0; i < 5; i++) {
			scene.enemyWaveCount = 0;
			Play.Run ("call GameSceneController GenerateEnemy 0");
			EnemyController spawned = Engine.Objects.Last (go => go.name == "Enemy(Clone)").GetComponent<EnemyController> ();
			Assert.True (Play.Near ("Enemy(Clone)", scene.enemyPos.position));
			Assert.Equal (1, scene.enemyWaveCount);
			types += spawned.selectedType + " ";
		}
		// The five spawns go through the five types in this order.
		Assert.Equal ("EnemyWithCar EnemyWithGun EnemyWithMissile EnemyWithGrenade EnemyWithMine ", types);
		scene.enemyWaveCount = 0;
		// A sixth call completes the level, and the complete screen appears within 5.1 s.
		Assert.Contains ("Level Complete", Play.Run ("call GameSceneController GenerateEnemy 0"));
		Assert.Equal ("All Suspects are Apprehended!", Play.Text ("EndingMsg_txt"));
		Play.Run ("wait 5.1");
		Assert.True (Play.Exists ("LevelCompleteUI(Clone)"));
	}
}
