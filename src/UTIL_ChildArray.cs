/*
 * Gathers descendant transforms whose names start with Node into two lists, one in hierarchy order
 * and one ordered by the number after the prefix. BuildArray fills both once, and ready makes
 * later calls just return a list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UTIL_ChildArray : MonoBehaviour {

	public List<Transform> waypointNodes = new List<Transform>();
	public List<Transform> waypointNodesSorted = new List<Transform>();
	
	public bool ready;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public List<Transform> BuildArray(bool sort = false){
		if(!ready){
			Transform[] allNodes = this.gameObject.GetComponentsInChildren<Transform>();
			for(int i=0; i < allNodes.Length; i++){
				if(allNodes[i].gameObject.name.StartsWith("Node")){
					Debug.Log("Node" + i.ToString() + " == " + allNodes[i].gameObject.name);
					waypointNodes.Add(allNodes[i]);
					waypointNodesSorted.Add(allNodes[i]);
				}
			}	
			waypointNodesSorted.Sort(CompareByNodeNum);
			ready = true;
		}
		if(sort){
			return waypointNodesSorted;
		}else{
			return waypointNodes;
		}
	}
	
	private int CompareByNodeNum(Transform xTrans, Transform yTrans){
		// Text after the first four characters is parsed; an unparsable name, or Node0, gives 0
		// and sorts first. Node12 against Node3 compares 12 to 3, so Node3 comes first.
		string xStr = xTrans.gameObject.name.Substring(4,xTrans.gameObject.name.Length-4);
		string yStr = yTrans.gameObject.name.Substring(4,yTrans.gameObject.name.Length-4);
		int xInt = 0;
		int yInt = 0;
		bool xCanBeInt = int.TryParse(xStr, out xInt);
		bool yCanBeInt = int.TryParse(yStr, out yInt);
		if(xInt == 0){
			if(yInt == 0){
				return 0;
			}
			return -1;
		}
		if(yInt == 0){
			return 1;
		}
		if(xInt.CompareTo(yInt) != 0){
			return xInt.CompareTo(yInt);
		}
		return xInt.CompareTo(yInt);
	}
	
}
