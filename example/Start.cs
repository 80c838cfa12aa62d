using System;
using System.Linq;
using UnityEngine;

// The start: loads each scene as the engine would, runs its frames, and plays as a player would.

// A level won: the touch steers the player at the small fish one by one, and space is pressed once.
Scenes.Level ();
Play (new string[] { "Fish1", "Fish2", "Fish3" }, true);

// The level again, with the big fish just above the player, who swims up into it.
Scenes.Level ();
GameObject.Find ("Boss").transform.position = new Vector3 (-8, 5, 0);
Play (new string[] { "Boss" }, false);

// The level-select screen after that win, and the full-screen ad as its button shows it.
Scenes.LevelSelect ();
Engine.Run (1);
for (int lvl = 1; lvl <= 3; lvl++) {
	Transform button = GameObject.Find ("Level" + lvl).transform;
	int stars = 0;
	for (int i = 1; i <= 3; i++) if (button.FindChild ("StarSprite" + i).gameObject.activeSelf) stars++;
	Console.WriteLine ("Level " + lvl + ": " + stars + " stars" + (button.FindChild ("LockSprite").gameObject.activeSelf ? ", locked" : ""));
}
GameObject.Find ("AdButton").GetComponent<Reklam2> ().ShowFullAd ();
Engine.Run (1);

static void Play (string[] targets, bool win) {
	NGUIExample gui = GameObject.Find ("GUIController").GetComponent<NGUIExample> ();
	GameObject panel = win ? gui.winPanel : gui.losePanel;
	Transform player = GameObject.Find ("Player").transform;
	PlayerGrowUp growUp = player.GetComponent<PlayerGrowUp> ();
	UILabel time = GameObject.Find ("TimeLabel").GetComponent<UILabel> ();
	void Report () {
		Console.WriteLine ("time " + time.text + "  energy " + growUp.energy.ToString ("0.00") + "  scale " + growUp.scale.ToString ("0.00") + "  eaten " + growUp.totalEaten);
	}
	for (int frame = 1; !panel.activeSelf; frame++) {
		if (frame > 3000) throw new Exception ("the level did not end within a minute");
		GameObject target = Array.ConvertAll (targets, GameObject.Find).FirstOrDefault (t => t != null);
		Input.mouseHeld = false;
		if (target != null) {
			Vector3 toward = (target.transform.position - player.position).normalized * 3;
			Scenes.Touch (toward.x, toward.y);
		}
		if (frame == 100) Input.PressKey ("space");
		Engine.Run (1);
		if (frame % 50 == 0) Report ();
	}
	Report ();
	Console.WriteLine (panel.name + ": " + (win ? gui.winLabel : gui.loseLabel).text.Replace ("\n", ", "));
}
