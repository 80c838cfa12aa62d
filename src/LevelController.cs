/*
 * Drives one level button in a selection menu from saved progress. Start finds the star, lock and
 * locked-overlay children by name. Each frame it reads the lvl<N>Stars and lvl<N>Lock PlayerPrefs
 * keys for its lvl, which GameController writes.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	private GameObject star1;
	private GameObject star2;
	private GameObject star3;
	private GameObject lockSprite;
	private UISprite lvlUI;
	private GameObject lvlUILocked;
	
	public int lvl;

	// Use this for initialization
	void Start () {
		star1 = transform.FindChild("StarSprite1").gameObject;
		star2 = transform.FindChild("StarSprite2").gameObject;
		star3 = transform.FindChild("StarSprite3").gameObject;
		lockSprite = transform.FindChild("LockSprite").gameObject;
		lvlUILocked = transform.FindChild ("levelLocked").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		setStars ();
		// setLock runs after setStars, so a locked level ends the frame with all three stars
		// hidden whatever it scored.
		setLock ();
	}
	
	private void setLock(){
		lvlUI = this.GetComponent<UISprite> ();
		// Only a stored 1 means locked. A missing key reads 0, so the level shows as open.
		if(PlayerPrefs.GetInt ("lvl"+lvl.ToString ()+"Lock") == 1){
			lvlUI.color = Color.blue;	
			lvlUI.enabled = false;
			lockSprite.SetActive(true);
			lvlUILocked.SetActive(true);
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
		}else{
			lvlUILocked.SetActive (false);
			lockSprite.SetActive (false);
			lvlUI.color = Color.white;
			lvlUI.enabled = true;
		}
	}
	private void setStars(){
		if(PlayerPrefs.GetInt ("lvl"+lvl.ToString ()+"Stars")==0){
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
		}
		else{
			switch(PlayerPrefs.GetInt ("lvl"+lvl.ToString ()+"Stars")){
			case 1:
				star1.SetActive(true);
				star2.SetActive(false);
				star3.SetActive(false);
				break;
			case 2:
				star1.SetActive(true);
				star2.SetActive(true);
				star3.SetActive(false);
				break;
			case 3:
				star1.SetActive(true);
				star2.SetActive(true);
				star3.SetActive(true);
				break;
			// Values other than 0 to 3 leave each star in its current state.
			default:
				break;
			}
		}
	}
				
}
