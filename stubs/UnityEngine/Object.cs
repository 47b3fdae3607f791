// Stands in for Unity's UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour: not Unity,
// only the members the game's scripts call. Destroyed objects compare equal to null, as in Unity.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	/// <summary>
	/// Only Cube is defined here, while Unity's PrimitiveType also has Sphere, Capsule, Cylinder,
	/// Plane and Quad.
	/// </summary>
	public enum PrimitiveType { Cube = 3 }

	public class Object
	{
		[NonSerialized] string m_Name = "";
		[NonSerialized] internal bool m_Destroyed;
		[NonSerialized] HideFlags m_HideFlags;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		public HideFlags hideFlags { get { return m_HideFlags; } set { m_HideFlags = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static bool operator ==(Object x, Object y) {
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !IsNull(exists); }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && IsNull(this)); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the type name without its namespace, as "Cube (GameObject)", where Unity writes
		/// "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Cloner.Instantiate(original, Matrix4x4.TRS(position, rotation, Vector3.one));
		}

		public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.QueueDestroy(obj); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_OutOfScene;
		readonly Transform m_Transform;
		int m_Layer;
		string m_Tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			m_Transform = new Transform();
			m_Transform.Attach(this);
			m_Components.Add(m_Transform);
			Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }
		public int layer { get { return m_Layer; } set { m_Layer = value; } }
		/// <summary>
		/// Any string is taken as a tag, while Unity throws when the tag is not defined in its tag
		/// settings.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy {
			get {
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.gameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		// active, in the scene (not a prefab kept out of it) and not destroyed: the engine sends it messages
		internal bool isLive {
			get {
				if (m_Destroyed || !activeInHierarchy) return false;
				Transform t = m_Transform;
				while (t.m_Parent != null) t = t.m_Parent;
				return !t.gameObject.m_OutOfScene;
			}
		}

		public void SetActive(bool value) {
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type) {
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (req.m_Type != null && GetComponent(req.m_Type) == null) AddComponent(req.m_Type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			m_Components.Add(c);
			Engine.Added(c);
			return c;
		}

		internal Component GetComponent(Type type) {
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() {
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T t) return t;
			return default(T);
		}

		public T GetComponentInChildren<T>() {
			if (!activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null && !(own is Object o && o == null)) return own;
			foreach (Transform child in m_Transform.m_Children) {
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>() {
			List<T> list = new List<T>();
			CollectInChildren(list);
			return list.ToArray();
		}

		internal void CollectInChildren<T>(List<T> list) {
			if (!activeInHierarchy) return;
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T t) list.Add(t);
			foreach (Transform child in m_Transform.m_Children) child.gameObject.CollectInChildren(list);
		}

		public T GetComponentInParent<T>() {
			for (Transform t = m_Transform; t != null; t = t.m_Parent) {
				if (!t.gameObject.activeInHierarchy) continue;
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>
		/// Matches the whole name only, while Unity also reads a name holding '/' as a path down
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.Objects)
				if (go.name == name && go.isLive) return go;
			return null;
		}

		/// <summary>
		/// The mesh is a plain new Mesh(), not the unit cube mesh that Unity's primitive carries.
		/// The BoxCollider's default unit size still fits a cube.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type) {
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>().sharedMesh = new Mesh();
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
			go.AddComponent<BoxCollider>();
			return go;
		}
	}

	public class Component : Object
	{
		[NonSerialized] GameObject m_GameObject;

		internal void Attach(GameObject go) { m_GameObject = go; }

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;

		public bool enabled {
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; Engine.Refresh(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken, m_Started, m_OnEnableCalled;
		[NonSerialized] internal Messages m_Messages;

		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type m_Type;
		public RequireComponent(Type requiredComponent) { m_Type = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	/// <summary>
	/// These attributes drop their arguments, while Unity's Header, Range and Tooltip attributes
	/// keep them in public fields (header; min and max; tooltip).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
}
