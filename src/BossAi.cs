/*
 * Drives a fish-like enemy that swims along its forward axis through Rigidbody velocity each
 * physics step. Update refreshes the edible flag from FoodFeatures and whether its scale equals
 * the player's. Turning then chooses the behaviour: chase at attackSpeed when the player is within
 * attackRange and it is neither edible nor equal-sized, flee when edible, otherwise cruise at
 * normalSpeed and ease back toward a left or right facing. Wall triggers reverse that facing, with
 * turnTimer allowing at most one reversal every 0.8 seconds.
 */
using UnityEngine;

public class BossAi : MonoBehaviour {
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
    /// <summary>
    /// Seconds since the last wall reversal; Turn180 only acts once this passes 0.8.
    /// </summary>
    private float turnTimer;
    private Quaternion targetRotation;
    public float smooth;

    // Use this for initialization
    void Start () {
        turnTimer = 0;
        defaultRotation = transform.eulerAngles;
        characterController = GetComponent<CharacterController>();
        rigidbody = GetComponent<Rigidbody>();
        player = GameObject.FindGameObjectWithTag("Player");
        targetRotation = transform.rotation;
    }

    // Update is called once per frame
    void Update () {
        // Reads the edible value from the previous frame, since it is refreshed below. Nothing
        // restores attackRange, so it stays 4 even if edible later turns false.
        if (edible) {
            attackRange = 4f;
        }
        turnTimer += Time.deltaTime;
        edible = GetComponent<FoodFeatures>().edible;
        // Unity's Vector3 == is an approximate comparison, so nearly equal scales also count as
        // equal.
        equal = transform.localScale == player.transform.localScale;
    }

    void FixedUpdate()
    {
        // z is reset to 0 each step and moved to 1 only while scales are equal, so an equal-sized
        // boss sits on a separate depth plane.
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        Mover();
        if (equal) {
            transform.position = new Vector3(transform.position.x, transform.position.y, 1f);
        }
        Turning();
    }
    void Mover() {
        // speed is 0 until Turning first assigns it, so the very first physics step does not move
        // the object.
        rigidbody.velocity = transform.forward * speed;
    }

    void Turning() {
        if (Vector3.Distance(transform.position, player.transform.position) < attackRange)
        {
            toPlayer = player.transform.position - transform.position;
            // Flattening z keeps LookRotation turning within the XY plane.
            toPlayer.z = 0;

            // In range, not edible but equal-sized: neither rotation nor speed changes here, so
            // the previous speed carries on.
            if (!edible)
            {
                if (!equal)
                {
                    // Inside FixedUpdate, Time.deltaTime returns the fixed step, e.g. 0.02 × 2 =
                    // 0.04 of the remaining angle per step.
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(toPlayer), Time.deltaTime * 2);
                    speed = attackSpeed;
                }
                
            }
            else if (Vector3.Distance(transform.position, player.transform.position) > attackRange / 3) {
                toPlayer = -1 * toPlayer;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(toPlayer), Time.deltaTime * 2);
            }

            // A yaw between 0 and 180 is a rightward heading (LookRotation(Vector3.right) has yaw
            // 90). It snaps targetRotation and defaultRotation to that side, for easing and for
            // later wall reversals.
            if (transform.rotation.eulerAngles.y > 0 && transform.rotation.eulerAngles.y < 180)
            {
                targetRotation = Quaternion.LookRotation(Vector3.right);
                defaultRotation = targetRotation.eulerAngles;
                
            }
            else {
                targetRotation = Quaternion.LookRotation(Vector3.left);
                defaultRotation = targetRotation.eulerAngles;
            }
        }
        else {
            speed = normalSpeed;
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2);
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Wall")
        {
            Turn180();
        }
    }

    void OnTriggerStay(Collider other)
    {
        // Calling this on stay as well keeps reversing every 0.8 seconds while the boss remains
        // inside a wall trigger.
        if (other.gameObject.tag == "Wall")
        {
            Turn180();
        }
    }

    void Turn180()
    {
        if (turnTimer > 0.8f)
        {
            // Adds 180 to the yaw, e.g. 90 (right) becomes 270 (left). Repeated reversals keep
            // growing the angle, which Quaternion.Euler treats as equivalent.
            targetAngles = defaultRotation + 180 * Vector3.up;
            defaultRotation = targetAngles;
            targetRotation = Quaternion.Euler(targetAngles);
            turnTimer = 0.0f;
        }
    }
}
