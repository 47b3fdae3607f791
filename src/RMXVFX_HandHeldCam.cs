/*
 * Makes the object wander within a cube of side 2*radius around its start position, easing toward
 * a random target each frame and choosing a new target when close. It can also turn to face
 * lookAtObj.
 */
using UnityEngine;

public class RMXVFX_HandHeldCam : MonoBehaviour 
{
    public Vector3 pos = Vector3.zero;
    public Vector3 nextPos = Vector3.zero;
    public Vector3 startPos = Vector3.zero;
    public float radius = 1.0f;
    public Transform lookAtObj;
    public float nearNodeThreshold = 10;
    public float distToNextNode = 10;
    public bool useLookAt = true;
    public float smoothing = 0.05f;


    void Start()
    {		
		pos = transform.position;
		nextPos = transform.position;
        startPos = transform.position;
    }

    void Update()
    {
        pos.x = transform.position.x;
        pos.y = transform.position.y;
        pos.z = transform.position.z;

        // Moves 5% of the remaining distance per frame with the default smoothing.
        pos = Vector3.Lerp(pos, nextPos, smoothing);
        transform.position = pos;

        distToNextNode = Vector3.Distance(nextPos, transform.position);

        // With defaults, targets lie within about 3.46 units, under the threshold of 10, so a new
        // target is chosen every frame, including the first, when nextPos equals the position.
        if (distToNextNode < nearNodeThreshold)
        {
            // Each axis offset is drawn separately from -radius to radius.
            nextPos.x = startPos.x + Random.Range(-radius, radius);
            nextPos.y = startPos.y + Random.Range(-radius, radius);
            nextPos.z = startPos.z + Random.Range(-radius, radius);

            if (useLookAt == true)
            {
                if(lookAtObj!=null)
                {
                    transform.LookAt(lookAtObj, Vector3.up);  
                }				
            }
        }
    }
}
