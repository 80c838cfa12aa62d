/*
 * Plays the level through the game's scripts, one test per behaviour: xUnit builds a new instance
 * per test, so the constructor reloads the scene and finds the player. The stubs' engine, input
 * and saved prefs are static, hence no parallel runs and the released touch; prefs survive scene
 * loads, so tests set the keys they read. Each frame Engine.Run advances is 0.02 seconds.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads the start's level and plays it through the game's scripts, frame by frame.
public class Jobs {
	Transform player;
	PlayerGrowUp growUp;

	public Jobs () {
		Input.mouseHeld = false;
		Scenes.Level ();
		player = GameObject.Find ("Player").transform;
		growUp = player.GetComponent<PlayerGrowUp> ();
	}

	static T Get<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	static Transform Place (string name, float x, float y) {
		Transform placed = GameObject.Find (name).transform;
		placed.position = new Vector3 (x, y, 0);
		return placed;
	}

	[Fact]
	public void TouchOnTheJoystickSteersThePlayer () {
		Transform joystick = GameObject.Find ("Joystick").transform, stick = joystick.FindChild ("Stick");
		growUp.energy = 1;
		// Pixel y 720 is the view's top, 5 units above the joystick at the view's centre; the test
		// expects the knob held 3 units up.
		Scenes.Touch (0, 5);
		Engine.Run (30);
		Assert.True (player.GetComponent<Rigidbody> ().velocity.y > 1);
		Assert.True (growUp.energy < 1);
		Assert.Equal (joystick.position + new Vector3 (0, 3, 0), stick.position);
		Assert.True (stick.gameObject.activeSelf);
		Input.mouseHeld = false;
		Engine.Run (1);
		Assert.False (stick.gameObject.activeSelf);
		// A new touch places the knob at once, not at the last touch's point.
		Scenes.Touch (2, 0);
		Engine.Run (1);
		Assert.True (Vector3.Distance (joystick.position + new Vector3 (2, 0, 0), stick.position) < 0.1f);
	}

	[Fact]
	public void ATouchBeyondSevenUnitsDoesNotSteer () {
		growUp.energy = 1;
		// 8 units is 1216 pixels, still inside the 17.8-unit-wide view, but beyond the reach the
		// test expects.
		Scenes.Touch (8, 0);
		Engine.Run (30);
		Assert.Equal (0, player.GetComponent<Rigidbody> ().velocity.x, 3);
		Assert.Equal (1, growUp.energy);
	}

	[Fact]
	public void SpaceThrustsForwardForEnergyAndBlowsBubbles () {
		growUp.energy = 1;
		Input.PressKey ("space");
		// Keys are cleared at each frame's end, so one press is one thrust; the test expects it to
		// cost 0.05, and a thrust with 0.02 left to end at 0.
		Engine.Run (2);
		Assert.True (player.GetComponent<Rigidbody> ().velocity.x > 3);
		Assert.Equal (0.95f, growUp.energy, 4);
		Assert.NotNull (GameObject.Find ("Bubbles(Clone)"));
		growUp.energy = 0.02f;
		Input.PressKey ("space");
		Engine.Run (1);
		Assert.Equal (0, growUp.energy);
	}

	[Fact]
	public void ThePlayerSinksAndStaysWithinTheBorders () {
		Engine.Run (10);
		Assert.True (player.position.y < 0);
		// Past the right border at 20 and almost at the bottom one at -8; it must end clamped at
		// (20, -8).
		Place ("Player", 25, -7.99f);
		Engine.Run (10);
		Assert.Equal (new Vector3 (20, -8, 0), player.position);
	}

	[Fact]
	public void TheCameraFollowsSmoothlyWithinTheBorders () {
		Transform camera = GameObject.Find ("Main Camera").transform;
		Engine.Run (1);
		Place ("Player", -6, 0);
		Engine.Run (1);
		// -7.8 is -8 moved a tenth of the way to -6, a tenth being smoothing 5 times the 0.02
		// step.
		Assert.Equal (-7.8f, camera.position.x, 3);
		Place ("Player", 19, 7);
		Engine.Run (200);
		// The view is 10 units high and 16/9 as wide.
		Assert.Equal (20 - 80f / 9, camera.position.x, 3);
		// Half the view's height, 5, below the top border at 8 gives 3.
		Assert.Equal (3, camera.position.y, 3);
	}

	[Fact]
	public void TheMouthEatsASmallerFish () {
		Engine.Run (1);
		// The player faces +x, so its mouth is 0.5 ahead at (-7.5, 0); the 0.6 fish placed there
		// overlaps the 0.8 mouth box, and its calorie 10 becomes energy.
		Place ("Fish1", -7.5f, 0);
		Engine.Run (1);
		Assert.Equal (10, growUp.energy);
		Assert.Equal (10, growUp.totalEnergy);
		Assert.Equal (1, growUp.totalEaten);
		Assert.Null (GameObject.Find ("Fish1"));
		Assert.NotNull (GameObject.Find ("EatingEffect(Clone)"));
		Assert.Equal ("+10", Get<TextMesh> ("EatingText(Clone)").text);
	}

	[Fact]
	public void AFishOfEqualSizeIsNeitherEatenNorKilling () {
		Get<EnemyAi> ("Fish1").enabled = false;
		GameObject.Find ("Fish1").transform.localScale = player.localScale;
		Engine.Run (1);
		Place ("Fish1", -7.5f, 0);
		Engine.Run (2);
		Assert.Equal (0, growUp.totalEaten);
		Assert.True (player.gameObject.activeSelf);
	}

	[Fact]
	public void ThePlayerGrowsWithItsEnergy () {
		growUp.energy = 10;
		Engine.Run (1);
		// Start size 1 plus energy 10 times growth 0.05.
		Assert.Equal (1.5f, growUp.scale);
		Assert.Equal (new Vector3 (1.5f, 1.5f, 1.5f), player.localScale);
	}

	[Fact]
	public void ABiggerFishKillsThePlayerAndTheLosePanelOpens () {
		NGUIExample gui = Get<NGUIExample> ("GUIController");
		Engine.Run (1);
		// The 1.5-sized boss goes one unit above the player; two frames are 0.04 s, shown as time
		// 0.
		Place ("Boss", -8, 1);
		Engine.Run (1);
		Assert.True (player.GetComponent<PlayerFeatures> ().dead);
		Assert.False (player.gameObject.activeSelf);
		Assert.True (gui.losePanel.activeSelf);
		Assert.Equal ("Eaten: 0\nEnergy: 0.0\nTime: 0", gui.loseLabel.text);
	}

	[Fact]
	public void EnemiesSwimChaseAndFlee () {
		Rigidbody swimmer = Get<Rigidbody> ("Fish3");
		Transform chaser = Place ("Fish1", -8, 4), fleer = Place ("Fish2", -8, -4);
		chaser.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		Engine.Run (20);
		Assert.Equal (new Vector3 (-1, 0, 0), swimmer.velocity);
		// Fish3 swims at normalSpeed 1 along its leftward facing; Fish1, at 1.2 bigger than the
		// player, dives at attackSpeed 2, and the smaller Fish2 below dives away.
		Assert.True (chaser.forward.y < 0);
		Assert.Equal (2, Vector3.Distance (chaser.GetComponent<Rigidbody> ().velocity, new Vector3 ()), 3);
		Assert.True (fleer.forward.y < 0);
	}

	[Fact]
	public void AnEnemyTurnsAtAWallOnlyAfterItsGate () {
		Get<EnemyAi> ("Fish3").normalSpeed = 0;
		Engine.Run (1);
		Transform fish = Place ("Fish3", 18.8f, -6);
		// At x 18.8 the 0.6 fish overlaps the wall's box from 19 to 20; the test expects no turn
		// there in 30 frames, but one after it is moved away.
		Engine.Run (30);
		Assert.Equal (Vector3.left, fish.forward);
		Engine.Run (15);
		Place ("Fish3", 10, -6);
		Engine.Run (100);
		Assert.True (fish.forward.x > 0.9f);
	}

	[Fact]
	public void TheBossChasesAndItsRangeIsFourOnceEdible () {
		BossAi boss = Get<BossAi> ("Boss");
		Place ("Boss", -8, 4.5f);
		Engine.Run (10);
		Assert.True (boss.transform.forward.y < 0);
		Assert.Equal (6, boss.attackRange);
		// Energy 20 makes the player 2, bigger than the boss's 1.5, and the test expects the range
		// to fall from 6 to 4.
		growUp.energy = 20;
		Engine.Run (3);
		Assert.Equal (4, boss.attackRange);
	}

	[Fact]
	public void TheLevelCountsTimeAndIsWonAtTheGoal () {
		NGUIExample gui = Get<NGUIExample> ("GUIController");
		PlayerPrefs.SetInt ("lvl2Lock", 1);
		// 110 frames of 0.02 s are 2.2 s, shown as 2.
		Engine.Run (110);
		Assert.Equal ("2", gui.timeLabel.text);
		// Scale 1 + 30 × 0.05 = 2.5 passes the goal 2.2; 2 s is within goldTime 10, so 3 stars.
		growUp.energy = 30;
		Engine.Run (1);
		Assert.True (gui.winPanel.activeSelf);
		Assert.Equal ("Stars: 3\nEaten: 0\nEnergy: 0.0\nTime: 2", gui.winLabel.text);
		Assert.Equal (3, PlayerPrefs.GetInt ("lvl1Stars"));
		Assert.Equal (0, PlayerPrefs.GetInt ("lvl2Lock"));
	}

	[Fact]
	public void StarsFollowTheTimeBandsAndAreNeverLowered () {
		GameController game = Get<GameController> ("GameController");
		game.lvl = 7;
		game.goldTime = 0.07f;
		game.silverTime = 0.13f;
		// Every 3 frames add 0.06 s, passing gold 0.07 then silver 0.13; the saved best stays 3 as
		// later results worsen.
		foreach (int stars in new int[] { 3, 2, 1 }) {
			Engine.Run (3);
			game.setStars ();
			Assert.Equal (stars, game.stars);
		}
		Assert.Equal (3, PlayerPrefs.GetInt ("lvl7Stars"));
	}

	[Fact]
	public void LevelSelectShowsSavedStarsOrTheLock () {
		PlayerPrefs.SetInt ("lvl1Stars", 2);
		PlayerPrefs.SetInt ("lvl1Lock", 0);
		PlayerPrefs.SetInt ("lvl2Stars", 3);
		PlayerPrefs.SetInt ("lvl2Lock", 1);
		Scenes.LevelSelect ();
		Engine.Run (1);
		// Two saved stars show two star sprites; locked level 2 shows only the lock.
		Assert.Equal (new bool[] { true, true, false, false }, Shown ("Level1"));
		Assert.Equal (new bool[] { false, false, false, true }, Shown ("Level2"));
		Assert.False (Get<UISprite> ("Level2").enabled);
	}

	static bool[] Shown (string level) {
		Transform button = GameObject.Find (level).transform;
		return Array.ConvertAll (new string[] { "StarSprite1", "StarSprite2", "StarSprite3", "LockSprite" }, child => button.FindChild (child).gameObject.activeSelf);
	}

	[Fact]
	public void TheFullScreenAdIsShownOnceLoaded () {
		Scenes.LevelSelect ();
		StringWriter console = new StringWriter ();
		Console.SetOut (console);
		Get<Reklam2> ("AdButton").ShowFullAd ();
		Engine.Run (3);
		Assert.Equal ("Full-screen ad shown: YOUR_AD_UNIT_ID" + Environment.NewLine, console.ToString ());
	}
}
