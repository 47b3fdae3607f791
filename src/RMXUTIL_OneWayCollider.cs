/*
 * Ensures its object has a kinematic, gravity-free Rigidbody and a collider, then lets
 * IgnoreCollisions make the BoxCollider a trigger, so others pass through, or solid again.
 */
using UnityEngine;

public class RMXUTIL_OneWayCollider : MonoBehaviour {
    public Rigidbody rb;
    public BoxCollider bc;
    public bool ignoring;

    // Use this for initialization
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody>();
        if (rb == null)
        {
            rb = gameObject.AddComponent<Rigidbody>();
        }
        if (rb != null)
        {
            rb.useGravity = false;
            rb.isKinematic = true;
        }

        // If the existing collider is not a BoxCollider, bc stays null and none is added, so
        // IgnoreCollisions then only records the flag.
        bc = gameObject.GetComponent<Collider>() as BoxCollider;
        if (GetComponent<Collider>() == null)
        {
            bc = gameObject.AddComponent<BoxCollider>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

   
	public void IgnoreCollisions(bool ignore) {
        this.ignoring = ignore;
        if (bc != null)
        {
            bc.isTrigger = ignore;
        }
	}
}
