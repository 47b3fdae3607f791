/*
 * Flies the object through a list of waypoint transforms using the strategy chosen by
 * movementType, and moves to the next node, or a random one, when it comes within
 * nearNodeThreshold. Start can fill the list from a UTIL_ChildArray on waypointGroup and turns to
 * face the first node. LookAtRacer mode also creates a hidden child cube whose LookAt rotation the
 * object turns toward gradually. nextNode must be set before Update, because every mode and the
 * distance check read it.
 */
using UnityEngine;
using System.Collections.Generic;

public class RMXVFX_FlyToNodes : MonoBehaviour 
{
    public float speed = 5;
    public float turnRate = 0.05f;
    public float turnRateOffset = 0;
    public float acceleration = 0.1f;   
    public float deccerlation = 0.4f;
    public float minSpeed = 3;
    public float maxSpeed = 10;
    public float friction = 0.001f;

	public GameObject dummyObj;
	public GameObject waypointGroup;
	private UTIL_ChildArray waypointChildArray;
	public List<Transform> waypointNodes = new List<Transform>();
	public bool useWaypointGroup = false;
    public bool flyToRandomNodes = false;
    public int currentWaypoint = 0;
    public Transform nextNode;
    public float nearNodeThreshold = 10;

    public float distToNextNode = 10;
	
	public RMXVFX_MoveType movementType = RMXVFX_MoveType.LookAt;
    public bool useLookAt = true;
    public float smoothing = 0.05f;
    private Vector3 pos = new Vector3();
    private Vector3 curVelocity = new Vector3();
	
	private Vector3 rot = new Vector3();
    private Quaternion rotQua = new Quaternion();

	void Awake () 
	{
		pos = new Vector3();
		curVelocity = Vector3.zero;

		// LookAt mode only moves forward, so it depends on re-facing each new node.
		if(movementType == RMXVFX_MoveType.LookAt)
		{
			useLookAt = true;
		}
	}

	void Start () 
	{
		if(useWaypointGroup==true)
		{
			waypointChildArray = waypointGroup.GetComponent<UTIL_ChildArray>();
			if(flyToRandomNodes==false)
			{
				// Passes true when flying nodes in order and false when random.
				waypointNodes = waypointChildArray.BuildArray(true);
			}
			else
			{
				waypointNodes = waypointChildArray.BuildArray(false);
			}
		}

		// set direction of first waypoint
		if(waypointNodes.Count >= 1)
		{
            nextNode = waypointNodes[0];
            transform.LookAt(nextNode.transform);       
		}	

		if(movementType == RMXVFX_MoveType.LookAtRacer)
		{
            // Racer mode starts from zero speed and builds up through the rules in Update.
            speed = 0;
			// The cube's renderer is disabled; it is used only to hold a rotation aimed at the
			// next node.
			dummyObj = GameObject.CreatePrimitive(PrimitiveType.Cube);
			dummyObj.name = gameObject.name + "_dummy";
			dummyObj.GetComponent<BoxCollider>().isTrigger = false;
			dummyObj.GetComponent<Renderer>().enabled = false;
			dummyObj.transform.parent = gameObject.transform;
            dummyObj.transform.Translate(
			transform.position.x, 
			transform.position.y, 
			transform.position.z); 
		}		


	}
	
	void Update () 
	{		
		// Copied each frame so the interpolating modes start from the current position.
		pos.x = transform.position.x;
        pos.y = transform.position.y;
        pos.z = transform.position.z;

        switch (movementType)
        {
            case RMXVFX_MoveType.LookAt:
                transform.Translate(0, 0, speed * Time.deltaTime, Space.Self);
                break;
            case RMXVFX_MoveType.Linear:
                // A fixed fraction per frame: smoothing 0.05 covers 5% of the remaining distance
                // each frame, so the speed depends on frame rate.
                pos = Vector3.Lerp(pos, nextNode.position, smoothing);
                transform.position = pos;
                break;
            case RMXVFX_MoveType.Spherical:
                // Slerp treats both positions as vectors from the world origin, so the path curves
                // around the origin.
                pos = Vector3.Slerp(pos, nextNode.position, smoothing);
                transform.position = pos;
                break;
            case RMXVFX_MoveType.MoveTowards:
                // Moves at speed units per second and never overshoots the node.
                pos = Vector3.MoveTowards(pos, nextNode.position, speed * Time.deltaTime);
                transform.position = pos;
                break;
            case RMXVFX_MoveType.SmoothDamp:
                // smoothing is the smooth time and speed the maximum speed; curVelocity carries
                // over between frames.
                pos = Vector3.SmoothDamp(pos, nextNode.position, ref curVelocity, smoothing, speed);
                transform.position = pos;
                break;
            case RMXVFX_MoveType.LookAtRacer:
                // SPEED BOAT FLY MODE
                if (dummyObj != null)
                {
                    // Turns at most turnRate degrees per frame toward the dummy's facing.
                    dummyObj.transform.LookAt(nextNode, Vector3.up);
                    rotQua = Quaternion.RotateTowards(transform.rotation, dummyObj.transform.rotation, turnRate);
                    transform.rotation = rotQua;
                    // Applied per frame: with defaults, speed rises from 0 by 0.1 to about
                    // minSpeed 3 in 30 frames, then hovers there, losing 0.001 or gaining 0.1; it
                    // drops by 0.401 only while above maxSpeed.
                    if (speed > minSpeed)
                    {
                        speed = speed - friction; //DOWN
                    }
                    if (speed < minSpeed)
                    {
                        speed = speed + acceleration; //UP
                    }
                    if (speed > maxSpeed)
                    {
                        speed = speed - (deccerlation + friction);
                    }
                    transform.Translate(0, 0, speed * Time.deltaTime, Space.Self);
                }
                break;
        }

        // Measured after this frame's move.
        distToNextNode = Vector3.Distance(nextNode.position, transform.position);

        if (distToNextNode < nearNodeThreshold)
        {
            // Wraps to 0 after the last node; random mode then replaces the index with
            // Random.Range's integer result, which excludes Count and can repeat the same node.
            currentWaypoint++;

            if (currentWaypoint > waypointNodes.Count - 1)
            {
                currentWaypoint = 0;
            }

            if (flyToRandomNodes == true)
            {
                currentWaypoint = Random.Range(0, waypointNodes.Count);
            }

            nextNode = waypointNodes[currentWaypoint];

            if (useLookAt == true)
            {
                // Needed in LookAt mode, where movement is straight ahead.
                transform.LookAt(nextNode, Vector3.up);		// face next node
            }
        }
	}

}
