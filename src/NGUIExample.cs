/*
 * Shows the game's state on NGUI labels: the seconds on the time label and, at the end, the lose
 * or win panel switched on, listing eaten count, energy to one decimal and seconds, plus stars on
 * a win.
 */
using UnityEngine;

public class NGUIExample : MonoBehaviour {

	public UILabel timeLabel;
	public GameObject losePanel;
	public UILabel loseLabel;
	public GameObject winPanel;
	public UILabel winLabel;

	public void setTimeLabel (int seconds) {
		timeLabel.text = seconds.ToString ();
	}

	public void GoToLoseResult (int eaten, float energy, int seconds) {
		losePanel.SetActive (true);
		loseLabel.text = "Eaten: " + eaten + "\nEnergy: " + energy.ToString ("0.0") + "\nTime: " + seconds;
	}

	public void GoToWinResult (int stars, int eaten, float energy, int seconds) {
		winPanel.SetActive (true);
		winLabel.text = "Stars: " + stars + "\nEaten: " + eaten + "\nEnergy: " + energy.ToString ("0.0") + "\nTime: " + seconds;
	}
}
