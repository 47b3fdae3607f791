using System;
using UnityEngine;

// Builds small scenes of the reusable components: fields set before Awake, as the inspector would.
public abstract class VfxTest : EngineTest
{
	protected const float dt = Engine.FrameTime;

	protected static GameObject Obj(string name, float x = 0f, float y = 0f, float z = 0f, Transform parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component {
		bool active = go.activeSelf;
		go.SetActive(false);
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		go.SetActive(active);
		return c;
	}

	/// <summary>A mesh renderer with a material of its own, its colour property set.</summary>
	protected static Material Rendered<T>(GameObject go, string colorProperty = "_Color", Color? color = null) where T : Renderer {
		// Each call builds a new material, so colours set here are never shared between objects.
		go.AddComponent<MeshFilter>().sharedMesh = new Mesh();
		Material m = new Material(Shader.Find("Standard"));
		m.SetColor(colorProperty, color ?? new Color(0.1f, 0.2f, 0.3f, 0.4f));
		go.AddComponent<T>().sharedMaterial = m;
		return m;
	}

	protected static Camera MainCamera(float x, float y, float z) {
		GameObject go = Obj("Main Camera", x, y, z);
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	protected static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

	/// <summary>sin of a timer grown by dt*frequency each frame, as the sine components keep it.</summary>
	protected static float Sine(int frames, float frequency) {
		// The sum is built one step at a time in float, to match the rounding of a timer kept that
		// way, rather than sin(frames*dt*frequency).
		float t = 0f;
		for (int i = 0; i < frames; i++) t += dt * frequency;
		return (float)Math.Sin(t);
	}
}
