using UnityEngine;

// Builds the game's scenes as their scene files would: the objects, names and tags that the
// scripts look for, with their public fields wired.
public static class Scenes {

	static Vector3 one = new Vector3 (1, 1, 1);

	// A level: borders and walls, the camera with the joystick, the player, three small fish and
	// a big one, the HUD and the game controller.
	public static void Level () {
		Engine.LoadScene ();
		GameObject top = Make ("topBorder", null, new Vector3 (0, 8, 0), one);
		GameObject bottom = Make ("bottomBorder", null, new Vector3 (0, -8, 0), one);
		GameObject left = Make ("leftBorder", null, new Vector3 (-20, 0, 0), one);
		GameObject right = Make ("rightBorder", null, new Vector3 (20, 0, 0), one);
		foreach (float x in new float[] { -19.5f, 19.5f }) {
			GameObject wall = Make ("Wall", null, new Vector3 (x, 0, 0), new Vector3 (1, 16, 4));
			wall.tag = "Wall";
			wall.AddComponent<Collider> ();
		}

		GameObject bubbles = Make ("Bubbles", null, new Vector3 (0, -100, 0), one);
		GameObject effect = Make ("EatingEffect", null, new Vector3 (0, -100, 0), one);
		effect.AddComponent<ParticleSystem> ();
		TextMesh text = Make ("EatingText", null, new Vector3 (0, -100, 0), one).AddComponent<TextMesh> ();

		// The joystick and the floor its ray meets sit in the middle of the view, in front of the fish.
		GameObject camera = Make ("Main Camera", null, new Vector3 (-8, 0, -10), one);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		GameObject joystick = Make ("Joystick", camera.transform, new Vector3 (0, 0, 5), one);
		Make ("Stick", joystick.transform, new Vector3 (), one);
		Make ("Floor", camera.transform, new Vector3 (0, 0, 5), new Vector3 (40, 30, 0.1f)).AddComponent<Collider> ();

		GameObject player = Make ("Player", null, new Vector3 (-8, 0, 0), one);
		player.tag = "Player";
		player.transform.rotation = Quaternion.LookRotation (Vector3.right);
		player.AddComponent<Rigidbody> ().drag = 2;
		player.AddComponent<Collider> ();
		PlayerController controller = player.AddComponent<PlayerController> ();
		controller.speed = 12;
		controller.thrust = 200;
		controller.mass = 1;
		controller.gravity = 1;
		controller.bubbles = bubbles;
		controller.controller = joystick.transform;
		player.AddComponent<PlayerGrowUp> ().growth = 0.05f;
		player.AddComponent<PlayerFeatures> ();
		player.AddComponent<Boarders> ();
		Make ("Mouth", player.transform, new Vector3 (0, 0, 0.5f), 0.8f * one).AddComponent<Collider> ();

		CameraController follow = camera.AddComponent<CameraController> ();
		follow.target = player.transform;
		follow.smoothing = 5;
		follow.topBorder = top;
		follow.bottomBorder = bottom;
		follow.leftBorder = left;
		follow.rightBorder = right;

		float[] places = { -4, 0, 0, -1, 4, 1 };
		for (int i = 0; i < 3; i++) {
			EnemyAi fish = Fish ("Fish" + (i + 1), new Vector3 (places[2 * i], places[2 * i + 1], 0), 0.6f, 10, effect, text).AddComponent<EnemyAi> ();
			fish.normalSpeed = 1;
			fish.attackSpeed = 2;
			fish.attackRange = 6;
		}
		BossAi boss = Fish ("Boss", new Vector3 (16, 6, 0), 1.5f, 30, effect, text).AddComponent<BossAi> ();
		boss.normalSpeed = 1;
		boss.attackSpeed = 3;
		boss.attackRange = 6;

		NGUIExample gui = new GameObject ("GUIController").AddComponent<NGUIExample> ();
		gui.timeLabel = new GameObject ("TimeLabel").AddComponent<UILabel> ();
		gui.losePanel = Panel ("LosePanel", out gui.loseLabel);
		gui.winPanel = Panel ("WinPanel", out gui.winLabel);

		GameController game = new GameObject ("GameController").AddComponent<GameController> ();
		game.lvl = 1;
		game.goldTime = 10;
		game.silverTime = 20;
		game.goal = 2.2f;
		game.player = player;
	}

	// The level-select screen: three level buttons, and the button that shows the full-screen ad.
	public static void LevelSelect () {
		Engine.LoadScene ();
		for (int lvl = 1; lvl <= 3; lvl++) {
			GameObject button = new GameObject ("Level" + lvl);
			button.AddComponent<UISprite> ();
			button.AddComponent<LevelController> ().lvl = lvl;
			foreach (string child in new string[] { "StarSprite1", "StarSprite2", "StarSprite3", "LockSprite", "levelLocked" }) {
				GameObject sprite = new GameObject (child);
				sprite.transform.parent = button.transform;
				sprite.SetActive (false);
			}
		}
		new GameObject ("AdButton").AddComponent<Reklam2> ();
	}

	// Holds a touch x, y units from the joystick's base, in the middle of a 1280 x 720 view that is
	// 10 units high.
	public static void Touch (float x, float y) {
		Input.mouseHeld = true;
		Input.mousePosition = new Vector3 (640 + 72 * x, 360 + 72 * y, 0);
	}

	static GameObject Make (string name, Transform parent, Vector3 position, Vector3 scale) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent;
		made.transform.localPosition = position;
		made.transform.localScale = scale;
		return made;
	}

	static GameObject Fish (string name, Vector3 position, float size, float calorie, GameObject effect, TextMesh text) {
		GameObject fish = Make (name, null, position, size * one);
		fish.tag = "Enemy";
		fish.transform.rotation = Quaternion.LookRotation (Vector3.left);
		fish.AddComponent<Rigidbody> ();
		fish.AddComponent<Collider> ();
		FoodFeatures food = fish.AddComponent<FoodFeatures> ();
		food.calorie = calorie;
		food.eatingEffect = effect;
		food.eatingText = text;
		return fish;
	}

	static GameObject Panel (string name, out UILabel label) {
		GameObject panel = new GameObject (name);
		label = Make (name + "Label", panel.transform, new Vector3 (), one).AddComponent<UILabel> ();
		panel.SetActive (false);
		return panel;
	}
}
