using UnityEngine;

public class PlayerGrowUp : MonoBehaviour {

	public float scale;
	public float energy;
	public float totalEnergy;
	public int totalEaten;
	public float growth;
	private float startScale;

	// Use this for initialization
	void Start () {
		startScale = transform.localScale.x;
		scale = startScale;
	}
	
	// Update is called once per frame
	void Update () {
		// The player grows from its own size by growth for each unit of energy, and shrinks as it spends it.
		scale = startScale + energy * growth;
		transform.localScale = new Vector3 (scale, scale, scale);
	}
}
