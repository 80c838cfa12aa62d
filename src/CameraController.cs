/*
 * Makes the camera follow a target at the offset it had at start, smoothing with Lerp each physics
 * step. It then clamps the result so the visible area stays inside four border objects. The limits
 * are computed once in Start from the camera's half-width and half-height.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public Transform target;
	public float smoothing;
	public GameObject rightBorder;
	public GameObject leftBorder;
	public GameObject topBorder;
	public GameObject bottomBorder;

	Vector3 camOffset ;
	float rightLimitation;
	float leftLimitation;
	float topLimitation;
	float bottomLimitation;
	// Use this for initialization
	void Start () {
		
		// Offset is captured once, so target must be assigned before Start.
		camOffset = transform.position - target.position;
		cameraBorder ();
	}
	
	void FixedUpdate () {

		Vector3 newCamPos = target.position + camOffset;
		// Moves a fraction of the gap each step, e.g. 0.02 × 5 = 0.1 with smoothing 5; Lerp clamps
		// fractions above 1, which snaps straight to the target.
		transform.position = Vector3.Lerp(transform.position, newCamPos,Time.deltaTime * smoothing);

		transform.position = new Vector3 (Mathf.Clamp(transform.position.x,leftLimitation,rightLimitation),
			Mathf.Clamp(transform.position.y, bottomLimitation, topLimitation), transform.position.z);
	}

	void cameraBorder(){
		Camera cam = GetComponent<Camera>();
		Vector3 rightPoint = cam.ViewportToWorldPoint (new Vector3 (1, 0.5f, cam.nearClipPlane));
		Vector3 leftPoint = cam.ViewportToWorldPoint (new Vector3 (0, 0.5f, cam.nearClipPlane));
		Vector3 topPoint = cam.ViewportToWorldPoint (new Vector3 (0.5f, 1, cam.nearClipPlane));
		Vector3 bottomPoint = cam.ViewportToWorldPoint (new Vector3 (0.5f, 0, cam.nearClipPlane));

		// Half-extents are measured at the near clip plane from the camera centre, and mirrored
		// for left and bottom on the assumption that the view is symmetric.
		float rightCamBorder = Mathf.Abs (transform.position.x - rightPoint.x);
		float leftCamBorder = rightCamBorder;
		float topCamBorder =  Mathf.Abs (transform.position.y - topPoint.y);
		float bottomCamBorder = topCamBorder;

		// For example, a right border at x = 20 with half-width 8 allows a camera x of at most 12.
		// Borders moved after Start are not picked up.
		rightLimitation = rightBorder.transform.position.x - rightCamBorder;
		leftLimitation = leftBorder.transform.position.x + leftCamBorder;
		topLimitation = topBorder.transform.position.y - topCamBorder;
		bottomLimitation = bottomBorder.transform.position.y + bottomCamBorder;

	}
}
