/*
 * Holds inspector-filled lists of materials and textures; its Start and Update are empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class RMXDATATextureRefFinderData : MonoBehaviour {
	public List<Material>materialsUsed = new List<Material>();
	 
	public List<Texture>texturesUsed = new List<Texture>();
	
	void Start () {
	}
	
	void Update () {
	}
}
