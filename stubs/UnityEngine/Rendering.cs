// Stands in for Unity's rendering types (Shader, Material, textures, Mesh, renderers, Camera, Light,
// Projector, TextMesh, Graphics, GUI): not Unity. Nothing is drawn; each keeps the state a player would
// see (materials keep their properties, renderers their materials and enabled flag, text meshes their
// text, GUI labels the labels drawn this frame, Graphics the blits made this frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }
	public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		/// <summary>
		/// Always true in this stub, whereas Unity's isSupported tells whether the shader can run
		/// on the current graphics hardware.
		/// </summary>
		public bool isSupported { get { return true; } }

		public static Shader Find(string name) {
			// Any name gives a shader here: it is made on first use and cached by name. Unity's
			// Shader.Find instead returns null for a shader it cannot find.
			if (!s_Shaders.TryGetValue(name, out Shader s) || s == null) s_Shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		Shader m_Shader;
		readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

		public Material(Shader shader) {
			if (shader == null) throw new ArgumentNullException(nameof(shader), "Creating a material from a null shader");
			m_Shader = shader;
			name = shader.name;
		}

		public Material(Material source) {
			m_Shader = source.m_Shader;
			name = source.name;
			foreach (var p in source.m_Properties) m_Properties[p.Key] = p.Value;
		}

		public Shader shader { get { return m_Shader; } set { m_Shader = value; } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return Get("_MainTex_Offset", Vector2.zero); } set { m_Properties["_MainTex_Offset"] = value; } }
		public Vector2 mainTextureScale { get { return Get("_MainTex_Scale", Vector2.one); } set { m_Properties["_MainTex_Scale"] = value; } }

		/// <summary>
		/// True here only once the property has been set on this material or copied from its source
		/// material. Unity instead asks the shader, so there a property the shader declares counts
		/// even before anything sets it.
		/// </summary>
		public bool HasProperty(string name) { return m_Properties.ContainsKey(name); }
		public void SetColor(string name, Color value) { m_Properties[name] = value; }
		public void SetFloat(string name, float value) { m_Properties[name] = value; }
		public void SetVector(string name, Vector4 value) { m_Properties[name] = value; }
		public void SetTexture(string name, Texture value) { m_Properties[name] = value; }
		public Color GetColor(string name) { object v = Get<object>(name, null); return v is Vector4 vec ? (Color)vec : v is Color c ? c : new Color(0f, 0f, 0f, 0f); }
		public float GetFloat(string name) { return Get(name, 0f); }
		public Vector4 GetVector(string name) { object v = Get<object>(name, null); return v is Color c ? (Vector4)c : v is Vector4 vec ? vec : Vector4.zero; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }

		T Get<T>(string name, T fallback) { return m_Properties.TryGetValue(name, out object v) && v is T t ? t : fallback; }
	}

	public class Texture : Object
	{
		int m_Width, m_Height;
		FilterMode m_FilterMode = FilterMode.Bilinear;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public FilterMode filterMode { get { return m_FilterMode; } set { m_FilterMode = value; } }
	}

	// The renderer is not rebuilt: a texture read from the screen is blank, and encodes as a blank PNG of its size.
	public sealed class Texture2D : Texture
	{
		readonly TextureFormat m_Format = TextureFormat.ARGB32;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// The mipChain argument is ignored in this stub. Only the format is kept, and it decides
		/// whether EncodeToPNG writes three or four channels.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { m_Format = format; }

		public void ReadPixels(Rect source, int destX, int destY) { }

		public byte[] EncodeToPNG() {
			int channels = m_Format == TextureFormat.RGB24 ? 3 : 4;
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			WriteInt(header, 0, width);
			WriteInt(header, 4, height);
			header[8] = 8;
			header[9] = (byte)(channels == 3 ? 2 : 6);
			Chunk(png, "IHDR", header);
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true)) {
				byte[] row = new byte[1 + width * channels];
				for (int y = 0; y < height; y++) z.Write(row);
			}
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteInt(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data) {
			byte[] head = new byte[8];
			WriteInt(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head);
			s.Write(data);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in head.Skip(4).Concat(data)) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] tail = new byte[4];
			WriteInt(tail, 0, (int)~crc);
			s.Write(tail);
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }

		/// <summary>The render texture pixels are read from.</summary>
		public static RenderTexture active { get; set; }

		/// <summary>
		/// Each call here makes a new texture, and ReleaseTemporary does nothing. Unity may instead
		/// hand back a pooled texture that an earlier ReleaseTemporary returned.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public class Graphics
	{
		/// <summary>The blits made this frame: source, destination and material.</summary>
		public static readonly List<(Texture source, RenderTexture dest, Material mat)> blits = new List<(Texture, RenderTexture, Material)>();

		public static void Blit(Texture source, RenderTexture dest) { blits.Add((source, dest, null)); }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { blits.Add((source, dest, mat)); }
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		Vector3[] m_Normals = new Vector3[0];

		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
		public Vector3[] normals { get { return (Vector3[])m_Normals.Clone(); } set { m_Normals = (Vector3[])(value ?? new Vector3[0]).Clone(); } }

		public void Clear() { m_Vertices = new Vector3[0]; m_Normals = new Vector3[0]; }

		public void CombineMeshes(CombineInstance[] combine) {
			List<Vector3> v = new List<Vector3>(), n = new List<Vector3>();
			foreach (CombineInstance ci in combine) {
				if (ci.mesh == null) continue;
				v.AddRange(ci.mesh.m_Vertices.Select(p => ci.transform.MultiplyPoint(p)));
				n.AddRange(ci.mesh.m_Normals.Select(p => ci.transform.MultiplyVector(p).normalized));
			}
			m_Vertices = v.ToArray();
			m_Normals = n.ToArray();
		}

		internal Bounds bounds {
			get {
				if (m_Vertices.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
				Vector3 min = m_Vertices[0], max = m_Vertices[0];
				foreach (Vector3 p in m_Vertices) { min = Vector3.Min(min, p); max = Vector3.Max(max, p); }
				return Bounds.FromMinMax(min, max);
			}
		}

		internal Mesh Copy() { return new Mesh { name = name, m_Vertices = (Vector3[])m_Vertices.Clone(), m_Normals = (Vector3[])m_Normals.Clone() }; }
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;
		bool m_Instanced;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; m_Instanced = false; } }
		public Mesh mesh {
			get {
				if (!m_Instanced) {
					m_Mesh = m_Mesh != null ? m_Mesh.Copy() : new Mesh();
					m_Instanced = true;
				}
				return m_Mesh;
			}
			set { m_Mesh = value; m_Instanced = true; }
		}
	}

	public class Renderer : Component
	{
		bool m_Enabled = true;
		Material[] m_Materials = new Material[1];
		bool[] m_Instanced = new bool[1];

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public Material sharedMaterial {
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length == 0) sharedMaterials = new Material[1]; m_Materials[0] = value; m_Instanced[0] = false; }
		}

		public Material material {
			get { return Instance(0); }
			set { sharedMaterial = value; m_Instanced[0] = true; }
		}

		public Material[] materials {
			get { for (int i = 0; i < m_Materials.Length; i++) Instance(i); return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])value.Clone(); m_Instanced = Enumerable.Repeat(true, value.Length).ToArray(); }
		}

		internal Material[] sharedMaterials {
			set { m_Materials = (Material[])value.Clone(); m_Instanced = new bool[value.Length]; }
		}

		// the per-renderer copy made on first use
		Material Instance(int i) {
			if (m_Materials.Length <= i) return null;
			if (!m_Instanced[i]) {
				if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
				m_Instanced[i] = true;
			}
			return m_Materials[i];
		}

		public Bounds bounds {
			get {
				MeshFilter mf = GetComponent<MeshFilter>();
				Bounds local = mf != null && mf.sharedMesh != null ? mf.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.zero);
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = min * -1f;
				for (int i = 0; i < 8; i++) {
					Vector3 p = m.MultiplyPoint(new Vector3((i & 1) == 0 ? local.min.x : local.max.x, (i & 2) == 0 ? local.min.y : local.max.y, (i & 4) == 0 ? local.min.z : local.max.z));
					min = Vector3.Min(min, p);
					max = Vector3.Max(max, p);
				}
				return Bounds.FromMinMax(min, max);
			}
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		float m_FieldOfView = 60f;
		float m_OrthographicSize = 5f;
		bool m_Orthographic;
		float m_Depth;
		RenderTexture m_TargetTexture;

		/// <summary>Where the camera renders to (null: the screen).</summary>
		public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }
		/// <summary>Renders the camera now (the stand-in draws nothing).</summary>
		public void Render() { }

		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		/// <summary>Cameras with a greater depth draw over (and take the mouse before) the others.</summary>
		public float depth { get { return m_Depth; } set { m_Depth = value; } }

		public static Camera main {
			get { return Engine.All<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera" && c.gameObject.isLive); }
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }
		float tanHalf { get { return (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad); } }

		public Ray ScreenPointToRay(Vector3 pos) {
			float nx = pos.x / Screen.width * 2f - 1f, ny = pos.y / Screen.height * 2f - 1f;
			Transform t = transform;
			if (m_Orthographic)
				return new Ray(t.position + t.right * (nx * m_OrthographicSize * aspect) + t.up * (ny * m_OrthographicSize), t.forward);
			return new Ray(t.position, t.forward + t.right * (nx * tanHalf * aspect) + t.up * (ny * tanHalf));
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx, ny;
			if (m_Orthographic) {
				nx = local.x / (m_OrthographicSize * aspect);
				ny = local.y / m_OrthographicSize;
			} else {
				float z = Math.Abs(local.z) < 1e-6f ? 1e-6f : local.z;
				nx = local.x / (z * tanHalf * aspect);
				ny = local.y / (z * tanHalf);
			}
			return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
		}
	}

	public sealed class Light : Behaviour
	{
		float m_Intensity = 1f;
		public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
	}

	public sealed class Projector : Behaviour
	{
		Material m_Material;
		public Material material { get { return m_Material; } set { m_Material = value; } }
	}

	public sealed class TextMesh : Component
	{
		string m_Text = "";
		Color m_Color = Color.white;
		float m_CharacterSize = 1f;

		public string text { get { return m_Text; } set { m_Text = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
		public float characterSize { get { return m_CharacterSize; } set { m_CharacterSize = value; } }
	}

	public sealed class GUILayoutOption { }

	public class GUI
	{
		/// <summary>The labels drawn this frame: where (GUILayout labels have an empty rect) and what.</summary>
		public static readonly List<(Rect position, string text)> labels = new List<(Rect, string)>();

		public static void Label(Rect position, string text) { labels.Add((position, text)); }
	}

	public class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { GUI.labels.Add((new Rect(0f, 0f, 0f, 0f), text)); }
	}
}
