// Stands in for Unity's Instantiate: not Unity. It clones a whole hierarchy with its components'
// serialized fields (public fields of scripts, the state of the engine's own components); references
// into the cloned hierarchy point at the clones, lists and arrays are new copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Instantiate(Object original, Matrix4x4? place) {
			if (original is GameObject go) return CloneHierarchy(go, place, out _);
			if (original is Component c) {
				CloneHierarchy(c.gameObject, place, out Dictionary<Object, Object> map);
				return map[c];
			}
			if (original is Material m) return new Material(m) { name = m.name + "(Clone)" };
			if (original is Mesh mesh) return mesh.Copy();
			// Any other Object is copied with every private field included (allFields is true),
			// whereas Unity copies only serialized fields.
			Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
			CopyFields(original, copy, original.GetType(), typeof(Object), new Dictionary<Object, Object>(), true);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject CloneHierarchy(GameObject original, Matrix4x4? place, out Dictionary<Object, Object> map) {
			map = new Dictionary<Object, Object>();
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			GameObject root = CloneObject(original, null, map, pairs);
			root.m_OutOfScene = true;
			foreach ((Component src, Component dst) in pairs) CopyComponent(src, dst, map);

			Transform t = root.transform;
			if (place.HasValue) {
				Matrix4x4 m = place.Value;
				t.localPosition = m.MultiplyPoint(Vector3.zero);
				t.localRotation = Quaternion.LookRotation(m.MultiplyVector(Vector3.forward), m.MultiplyVector(Vector3.up));
			} else {
				t.localPosition = original.transform.position;
				t.localRotation = original.transform.rotation;
			}
			root.name = original.name + "(Clone)";
			foreach ((Component _, Component dst) in pairs) Engine.Track(dst);
			root.m_OutOfScene = false;
			Engine.Refresh(root);
			return root;
		}

		static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs) {
			GameObject dst = new GameObject(src.name);
			dst.m_OutOfScene = parent == null;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.layer = src.layer;
			dst.tag = src.tag;
			map[src] = dst;
			map[src.transform] = dst.transform;
			if (parent != null) {
				dst.transform.m_Parent = parent;
				parent.m_Children.Add(dst.transform);
			}
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_Components) {
				if (c is Transform || c.m_Destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(dst);
				dst.m_Components.Add(copy);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in src.transform.m_Children)
				if (!child.m_Destroyed) CloneObject(child.gameObject, dst.transform, map, pairs);
			return dst;
		}

		static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map) {
			Type t = src.GetType();
			bool builtIn = t.Assembly == typeof(Object).Assembly;
			CopyFields(src, dst, t, typeof(Component), map, builtIn);
			if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
		}

		// Copies the fields declared from type t down to (not including) stop: every field of the
		// engine's own types, the public ones of scripts; [NonSerialized] fields are not copied.
		static void CopyFields(object src, object dst, Type t, Type stop, Dictionary<Object, Object> map, bool allFields) {
			for (; t != null && t != stop && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType) {
				BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
				// Script types get only their public fields here, so a private [SerializeField]
				// field keeps its default in the clone, whereas Unity copies it.
				if (allFields || t.Assembly == typeof(Object).Assembly) flags |= BindingFlags.NonPublic;
				foreach (FieldInfo f in t.GetFields(flags)) {
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral) continue;
					if (TryCopy(f.GetValue(src), f.FieldType, map, 0, out object value)) f.SetValue(dst, value);
				}
			}
		}

		static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, int depth, out object result) {
			result = value;
			if (value == null) return IsSerializable(type);
			if (value is Object o) {
				result = map.TryGetValue(o, out Object mapped) ? mapped : o;
				return true;
			}
			Type vt = value.GetType();
			if (vt.IsPrimitive || vt.IsEnum || value is string) return true;
			if (vt.IsValueType) return true;
			if (depth > 10) return false;
			if (vt.IsArray && vt.GetArrayRank() == 1) {
				Array a = (Array)value;
				Type et = vt.GetElementType();
				if (!IsSerializable(et)) return false;
				Array copy = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++)
					if (TryCopy(a.GetValue(i), et, map, depth + 1, out object e)) copy.SetValue(e, i);
				result = copy;
				return true;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>)) {
				Type et = vt.GetGenericArguments()[0];
				if (!IsSerializable(et)) return false;
				IList copy = (IList)Activator.CreateInstance(vt);
				foreach (object item in (IList)value)
					copy.Add(TryCopy(item, et, map, depth + 1, out object e) ? e : null);
				result = copy;
				return true;
			}
			if (vt.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(vt) && !(value is IDictionary)) {
				object copy = Activator.CreateInstance(vt, true);
				for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
						if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral) continue;
						// Inside a [Serializable] class of a script, private [SerializeField]
						// fields are likewise not copied, unlike Unity.
						if ((f.IsPublic || t.Assembly == typeof(Object).Assembly) && TryCopy(f.GetValue(value), f.FieldType, map, depth + 1, out object e))
							f.SetValue(copy, e);
					}
				result = copy;
				return true;
			}
			return false;
		}

		static bool IsSerializable(Type t) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract && !typeof(IDictionary).IsAssignableFrom(t);
		}
	}
}
