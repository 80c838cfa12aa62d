/*
 * Each frame, clamps this object's x between the x positions of the left and right border objects
 * and its y between the bottom and top ones, leaving z unchanged.
 */
using UnityEngine;

public class Boarders : MonoBehaviour {

    public Transform topBorder;
    public Transform bottomBorder;
    public Transform rightBorder;
    public Transform leftBorder;

	// Use this for initialization
	void Start () {
        // GameObject.Find returns null when no active object has that name, so all four border
        // objects must exist and be active when Start runs.
        topBorder = GameObject.Find("topBorder").transform;
        bottomBorder = GameObject.Find("bottomBorder").transform;
        rightBorder = GameObject.Find("rightBorder").transform;
        leftBorder = GameObject.Find("leftBorder").transform;
    }
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector3(Mathf.Clamp(transform.position.x,leftBorder.position.x,rightBorder.position.x), Mathf.Clamp(transform.position.y, bottomBorder.position.y, topBorder.position.y) , transform.position.z);
    }
}
