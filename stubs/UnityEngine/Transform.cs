// Stands in for Unity's UnityEngine.Transform: not Unity, only the members the game's scripts call.
// Local position, rotation and scale under a parent; world values are computed through the parents.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// World position runs through the parents' TRS matrices and world rotation through the product
	/// of parent rotations, while the world setters invert these, dividing by the parent scale.
	/// </summary>
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component
	{
		Vector3 m_LocalPosition = Vector3.zero;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value.Normalized(); } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Transform parent {
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		/// <summary>
		/// Internal here, while Unity's SetParent is public and also has a one-argument overload.
		/// </summary>
		internal void SetParent(Transform newParent, bool worldPositionStays) {
			if (m_Parent == newParent) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = newParent;
			if (newParent != null) newParent.m_Children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = newParent != null ? newParent.lossyScale : Vector3.one;
				m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			Engine.Refresh(gameObject);
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public Vector3 position {
			get { return m_Parent == null ? m_LocalPosition : m_Parent.localToWorldMatrix.MultiplyPoint(m_LocalPosition); }
			set {
				if (m_Parent == null) { m_LocalPosition = value; return; }
				Vector3 local = Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position);
				Vector3 s = m_Parent.lossyScale;
				m_LocalPosition = new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
			}
		}

		public Quaternion rotation {
			get { return m_Parent == null ? m_LocalRotation : (m_Parent.rotation * m_LocalRotation).Normalized(); }
			set { m_LocalRotation = (m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value).Normalized(); }
		}

		/// <summary>
		/// Internal here, while Unity's lossyScale is public; the plain per-axis product ignores
		/// parent rotation, which Unity's value takes into account.
		/// </summary>
		internal Vector3 lossyScale {
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// These three are internal and read-only here, while Unity's are public and settable.
		/// </summary>
		internal Vector3 forward { get { return rotation * Vector3.forward; } }
		internal Vector3 up { get { return rotation * Vector3.up; } }
		internal Vector3 right { get { return rotation * Vector3.right; } }

		public Matrix4x4 localToWorldMatrix {
			get {
				Matrix4x4 local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
				return m_Parent == null ? local : m_Parent.localToWorldMatrix * local;
			}
		}

		public void Translate(Vector3 translation) { Translate(translation.x, translation.y, translation.z, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(x, y, z, Space.Self); }
		public void Translate(float x, float y, float z, Space relativeTo) {
			Vector3 v = new Vector3(x, y, z);
			position = position + (relativeTo == Space.Self ? rotation * v : v);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(xAngle, yAngle, zAngle, Space.Self); }
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) {
			Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) localRotation = m_LocalRotation * q;
			else rotation = q * rotation;
		}

		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
		public void Rotate(Vector3 axis, float angle, Space relativeTo) {
			if (relativeTo == Space.Self) localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
			else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}

		public void LookAt(Transform target) { LookAt(target, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) {
			Vector3 dir = target.position - position;
			if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir, worldUp);
		}
	}
}
