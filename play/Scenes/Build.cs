using UnityEngine;

// Small helpers the scene builders make their objects with. Placeholder art is blank: empty meshes,
// plain materials, silent clips.
public static class Build
{
	public static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static Material Mat(string shader = "Unlit/Texture") { return new Material(Shader.Find(shader)); }

	/// <summary>A blank mesh with a renderer and its own plain material.</summary>
	public static MeshRenderer Quad(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f) {
		GameObject go = Obj(name, parent, x, y, z);
		go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "blank" };
		MeshRenderer r = go.AddComponent<MeshRenderer>();
		r.sharedMaterial = Mat();
		return r;
	}

	public static TextMesh Text(string name, Transform parent = null, float x = 0f, float y = 0f, string text = "") {
		TextMesh t = Obj(name, parent, x, y).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	public static AudioClip Clip(string name) { return new AudioClip(name); }

	public static Texture2D Tex(string name, int size = 64) { return new Texture2D(size, size) { name = name }; }
}
