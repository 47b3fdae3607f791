/*
 * At Start, sets enabled on each Renderer of this object and its active descendants to
 * enableRenderer; later changes to the flag have no effect.
 */
using UnityEngine;

public class RMXUTIL_HideAllChildren : MonoBehaviour {
	public bool enableRenderer;
	// Use this for initialization
	void Start () {
		Transform[] all = gameObject.GetComponentsInChildren<Transform>();
		for (int i =0; i < all.Length; i++) {
			if (all[i].GetComponent<Renderer>() != null) {
				all[i].GetComponent<Renderer>().enabled = enableRenderer;
			}
		}
	}
}
