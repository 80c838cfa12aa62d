/*
 * Runs one level. It counts elapsed seconds into the time label and opens one result panel: lose
 * when PlayerFeatures.dead is set, win once PlayerGrowUp.scale reaches goal. pannelTri keeps a
 * second panel from opening.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public int lvl;
	public int stars;
	public bool lck;
	private bool pannelTri;
	public float goldTime;
	public float silverTime;
	
	public GameObject player;
	private PlayerFeatures playerFeatures;
	private GameObject GUIController;
	private NGUIExample NGUI;
	private float timer;
	public float goal;
	// Use this for initialization
	void Start () {
		GUIController = GameObject.Find ("GUIController");
		NGUI = GUIController.GetComponent<NGUIExample> ();
		playerFeatures = player.GetComponent<PlayerFeatures> ();
		Time.timeScale = 1;
		pannelTri = false;
	}
	
	// Update is called once per frame
	void Update () {
		showAd ();
		timer += Time.deltaTime;
		NGUI.setTimeLabel ((int)timer);
		if (playerFeatures.dead && !pannelTri) {
			NGUI.GoToLoseResult(player.GetComponent<PlayerGrowUp>().totalEaten,player.GetComponent<PlayerGrowUp>().totalEnergy,(int)timer);
			pannelTri = true;
		}
		if(player.GetComponent<PlayerGrowUp>().scale >= goal){
			setStars();
			if(!pannelTri){
				NGUI.GoToWinResult(stars,player.GetComponent<PlayerGrowUp>().totalEaten,player.GetComponent<PlayerGrowUp>().totalEnergy,(int)timer);
				pannelTri = true;
			}
		}
	}
	public void setStars(){
		// With goldTime 30 and silverTime 60, a 45-second finish fails the first test, passes the
		// second and gives 2 stars.
		if (timer < goldTime) {
			stars = 3;
		} else if (timer < silverTime) {
			stars = 2;
		} else {
			stars = 1;
		}
		// Writing 0 to the next level's Lock key unlocks it for LevelController. Stars are saved
		// only when they beat the stored value, and a missing value reads as 0.
		PlayerPrefs.SetInt ("lvl"+(lvl+1).ToString()+"Lock", 0);
		
		if (stars > PlayerPrefs.GetInt("lvl" + lvl.ToString()+"Stars")) {
			PlayerPrefs.SetInt ("lvl" + lvl.ToString()+"Stars", stars);
			PlayerPrefs.SetInt ("lvl" + lvl.ToString()+"Lock", 0);
		}
	}
	void showAd(){
	}
}
