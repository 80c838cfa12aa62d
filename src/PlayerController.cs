/*
 * Steers and pushes the player's rigidbody from an on-screen stick, spending PlayerGrowUp.energy.
 * Holding the left mouse button on a point within 7 units of the controller transform aims along
 * the offset from it, pushes forward and moves the Stick child. The stick hides on release or
 * beyond 5 units. Update eases the rotation toward the aim and fires Thrust on space. FixedUpdate
 * adds a constant downward force.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public float speed;
	public float thrust;
	public float mass;
	public float gravity;
	private Rigidbody playerRigidbody;
	private new Camera camera;
	private int floorMask;
	public GameObject bubbles;
	private Quaternion newRotation;
	private PlayerGrowUp playerGrowUp;
	private RaycastHit floorHit;
	private Vector3 playerToMouse;
	public Transform controller;
	public Transform button;
	private GameObject controllerStick;
	// Use this for initialization
	void Start () {
		playerRigidbody = GetComponent <Rigidbody> ();
		playerGrowUp = GetComponent<PlayerGrowUp>();
		// Aim starts along +x, so before any input the player turns to face right.
		playerToMouse = Vector3.right;
		controllerStick = controller.FindChild("Stick").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		Turning ();
		if (Input.GetKeyDown ("space")) {
			Thrust();
		}

	}
	void LateUpdate(){
		// floorHit still holds the previous call's hit here, because the raycast below refreshes it
		// only after this argument is read; the knob is placed at the refreshed hit.
		InputController (floorHit.point);
	}
	void FixedUpdate () {
		playerRigidbody.AddForce (new Vector3(0,-gravity,0));
	}
	void Turning(){
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(playerToMouse),Time.deltaTime * 5);
	}

	void InputController(Vector3 mousePosition){
		Ray camRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Input.GetMouseButton(0)){
			if(Physics.Raycast (camRay, out floorHit, 100)){
				float controllerRadious = 7f;
				// Hits outside this radius are ignored, which leaves the aim and the stick as they
				// were.
				if(Vector3.Distance(floorHit.point,controller.position)< controllerRadious){
					playerToMouse= (floorHit.point - controller.position);
					playerToMouse.z = 0;
					newRotation = Quaternion.LookRotation(playerToMouse);
					Move();
					if(Vector3.Distance(floorHit.point,controller.position) < 3){
						controllerStick.transform.position = floorHit.point;
					}
					else{
						// Beyond 3 units the knob is clamped along the same direction. A hit 5
						// units right of center places it 3 units right.
						controllerStick.transform.position = controller.position + playerToMouse.normalized * 3 ;
					}
					controllerStick.SetActive(true);

				}
				
			}
		
		}
		else {
			controllerStick.SetActive(false);
		}
		if (Vector3.Distance (controllerStick.transform.position, controller.position)>5) {
			controllerStick.SetActive(false);
		}
	}
	public void Thrust(){
		playerRigidbody.AddForce (transform.forward * thrust);
		// With mass 2, a thrust costs 0.1 energy. Like Move's, this cost is clamped at zero.
		playerGrowUp.energy -= mass * 0.05f;
		if(playerGrowUp.energy < 0){
			playerGrowUp.energy = 0;
		}
		Instantiate(bubbles,gameObject.transform.position,Quaternion.identity);
	}
	void Move(){
		// Resets z to 0 on each move, undoing any depth drift from the forces.
		transform.position = new Vector3(transform.position.x,transform.position.y,0);
		if (Input.GetMouseButton(0)) {
			playerRigidbody.AddForce (transform.forward * speed);
			// With mass 2 each call costs 0.0002 energy, one five-hundredth of a thrust.
			playerGrowUp.energy -= mass * 0.0001f;
			if(playerGrowUp.energy < 0){
				playerGrowUp.energy = 0;
			}
		}
	}

}
