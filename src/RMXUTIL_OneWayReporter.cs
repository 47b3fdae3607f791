/*
 * Uses a trigger volume as a height sensor for a RMXUTIL_OneWayCollider: overlaps from below make
 * that collider passable, overlaps from above make it solid. Start looks on this object and its
 * ancestors, else adds one to the parent.
 */
using UnityEngine;

public class RMXUTIL_OneWayReporter : MonoBehaviour {
    public RMXUTIL_OneWayCollider oneWayCol;
    public BoxCollider bc;
    // Use this for initialization
    void Start()
    {
        bc = gameObject.GetComponent<Collider>() as BoxCollider;
        if (GetComponent<Collider>() == null)
        {
            bc = gameObject.AddComponent<BoxCollider>();
        }
        // Forced to trigger so overlaps fire the OnTrigger callbacks instead of blocking.
        GetComponent<Collider>().isTrigger = true;

        if (oneWayCol == null)
        {
            oneWayCol = gameObject.GetComponentInParent<RMXUTIL_OneWayCollider>();
        }
        if (oneWayCol == null && transform.parent != null)
        {
            oneWayCol = gameObject.transform.parent.gameObject.AddComponent<RMXUTIL_OneWayCollider>();
        }
        if (oneWayCol == null)
        {
            Debug.LogError(gameObject.name + " is missing oneWayCol reference");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // Only transform heights are compared; at equal y neither branch runs and the state is
        // left as it was.
        if (other.transform.position.y < transform.position.y)
        {
            oneWayCol.IgnoreCollisions(true);
        }
        if (other.transform.position.y > transform.position.y)
        {
            oneWayCol.IgnoreCollisions(false);
        }
    }
    /// <summary>
    /// Stay only switches ignoring on, so an object that rises above while still inside keeps
    /// passing until Exit sees it above.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.transform.position.y < transform.position.y)
        {
            oneWayCol.IgnoreCollisions(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.transform.position.y < transform.position.y)
        {
            oneWayCol.IgnoreCollisions(true);
        }
        if (other.transform.position.y > transform.position.y)
        {
            oneWayCol.IgnoreCollisions(false);
        }
    }
}
