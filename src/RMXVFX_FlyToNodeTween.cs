/*
 * In Awake, if any waypoints are assigned, starts an iTween MoveTo along them at flySpeed, facing
 * along the path; Start and Update do nothing.
 */
using UnityEngine;
using System.Collections;

public class RMXVFX_FlyToNodeTween : MonoBehaviour 
{
         
    public float flySpeed = 4;
    public Transform[] waypointNodes;

    private Hashtable ht = new Hashtable();

	void Awake () 
	{
	    if (waypointNodes.Length >= 1)
	    {
		    ht.Add("x", 3);
		    ht.Add("speed", flySpeed);
		    ht.Add("delay", 0);
		    ht.Add("path", waypointNodes);	
		    ht.Add("orienttopath", true);
		    iTween.MoveTo(gameObject, ht);
    	}

	}

	void Start () 
	{
		
	}
	
	void Update () 
	{		
			
	}
	

}
