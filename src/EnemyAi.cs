/*
 * Moves an enemy forward by rigidbody velocity and steers it relative to the object tagged Player.
 * Update caches a turn timer, the edible flag from FoodFeatures and whether its scale equals the
 * player's, and FixedUpdate uses these to pin z, move and turn. In attackRange, edible enemies
 * turn away and unequal inedible ones charge at attackSpeed; outside it they ease back to a left
 * or right heading at normalSpeed.
 */
using UnityEngine;

public class EnemyAi : MonoBehaviour {

	private float speed;
	public float normalSpeed;
	public float attackSpeed;
	public float attackRange;
	private CharacterController characterController;
	private Rigidbody rigidbody;
	private GameObject player;
	private Vector3 targetAngles;
	private Vector3 defaultRotation;
	private bool edible;
	private bool equal;
	private Vector3 toPlayer;
	private float turnTimer;
	private Quaternion targetRotation;
	public float smooth;
	void Start () {
		turnTimer = 0;
		defaultRotation = transform.eulerAngles;
		characterController = GetComponent<CharacterController> ();
		rigidbody = GetComponent<Rigidbody> ();
		player = GameObject.FindGameObjectWithTag ("Player");
		targetRotation = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		turnTimer += Time.deltaTime;
		edible = GetComponent<FoodFeatures> ().edible;
		equal = transform.localScale == player.transform.localScale;
	}
	
	void FixedUpdate()
	{
		transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
		Mover ();
		if (equal) {
			// A matching enemy is moved to z 1 after Mover, off the z 0 plane that the player's
			// Move uses.
			transform.position = new Vector3 (transform.position.x, transform.position.y, 1);
		}
		Turning ();
	}
	void Mover(){
		rigidbody.velocity = transform.forward * speed;
	}
	void Turning(){
		float dis = Vector3.Distance (transform.position, player.transform.position);
		if (dis < attackRange) {
			toPlayer = player.transform.position - transform.position;
			toPlayer.z = 0;
			if(edible){
				// Fleeing starts only beyond a third of attackRange. With attackRange 9, inside 3
				// units an edible enemy keeps its current rotation and speed.
				if(dis > attackRange/3){
					toPlayer= -1 * toPlayer;
					transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(toPlayer),Time.deltaTime * 2);
				}
			}else{
				if(!equal){
					transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(toPlayer),Time.deltaTime * 2);
					speed = attackSpeed;
				}
			}
			// The yaw picks the heading to resume after leaving range: strictly between 0 and 180
			// degrees gives right, anything else gives left.
			if(transform.rotation.eulerAngles.y > 0 && transform.rotation.eulerAngles.y < 180){
				targetRotation = Quaternion.LookRotation(Vector3.right);
				defaultRotation = targetRotation.eulerAngles;
			}else{
				targetRotation = Quaternion.LookRotation(Vector3.left);
				defaultRotation = targetRotation.eulerAngles;
			}

		}else{
			speed = normalSpeed;
			transform.rotation = Quaternion.Slerp(transform.rotation,targetRotation,Time.deltaTime * 2);
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "Wall") {
			Turn180();
		}
	}
	void OnTriggerStay(Collider other){
		if (other.tag == "Wall") {
			Turn180();
		}
	}
	void Turn180(){
		// OnTriggerStay calls this on every contact step, so the 0.8-second gate allows only one
		// 180-degree flip per interval.
		if (turnTimer > 0.8f) {
			targetAngles = defaultRotation + 180 * Vector3.up;
			defaultRotation = targetAngles;
			targetRotation = Quaternion.Euler (targetAngles);
			turnTimer = 0;
		}
	}
}
