/*
 * Each frame adds normal times sin(time) to every vertex, so offsets accumulate across frames.
 */
using UnityEngine;

public class Example : MonoBehaviour {
	void Update () {
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		Vector3[] normals = mesh.normals;

		for (int i=0;i<vertices.Length;i++)
		{
			vertices[i] += normals[i] * Mathf.Sin(Time.time) ;
		}

		mesh.vertices = vertices;
	}
}
