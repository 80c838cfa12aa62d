using UnityEngine;

public class PlayerFeatures : MonoBehaviour {

	public bool dead;
	private PlayerGrowUp playerGrowUp;
	private bool edible;
	// Use this for initialization
	void Start () {
		playerGrowUp = GetComponent<PlayerGrowUp>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "Enemy") {
			// Only a strictly larger enemy kills. An equal scale does not.
			edible =(other.transform.localScale.x > playerGrowUp.scale);
			if(edible && !dead){
				dead = true;
				gameObject.SetActive(false);
			}
		}
	}
}
