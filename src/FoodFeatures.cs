/*
 * Makes an object eatable. Each frame it is edible only while its x scale is below
 * PlayerGrowUp.scale. A collider named Mouth entering while it is edible adds calorie to the
 * player's energy and totals, spawns the effect and a "+calorie" text one unit lower on z, then
 * destroys the object.
 */
using UnityEngine;

public class FoodFeatures : MonoBehaviour {

	public float calorie;
	private GameObject player;
	private PlayerGrowUp playerGrowUp;
	public float scale;
	public bool edible;
	private bool dead;
	public GameObject eatingEffect;
	public TextMesh eatingText;
	private Vector3 eatingTextPosition;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		playerGrowUp = player.GetComponent<PlayerGrowUp> ();
	}
	
	// Update is called once per frame
	void Update () {
		edible = transform.localScale.x < playerGrowUp.scale;
		scale = transform.localScale.x;
	}

	void OnTriggerEnter(Collider other){

		if (other.name == "Mouth" && edible && !dead) {
			// The referenced effect and text are changed before Instantiate, so the spawned copies
			// take this food's size.
			eatingEffect.GetComponent<ParticleSystem>().startSize = scale;
			eatingText.transform.localScale = transform.localScale;
			eatingText.text = "+"+calorie.ToString();
			playerGrowUp.energy += calorie;
			playerGrowUp.totalEnergy += calorie;
			playerGrowUp.totalEaten ++;
			Vector3 temp = other.transform.position;
			temp.z = temp.z-1;
			Instantiate(eatingEffect,temp,Quaternion.identity);
			Instantiate(eatingText,temp,Quaternion.identity);
			dead = true;
			Destroy(this.gameObject);

				}
			}
		}
