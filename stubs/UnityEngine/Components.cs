// Stands in for Unity's audio, particle and animation components and AnimationCurve: not Unity. Nothing
// is heard or drawn; each keeps its state (the clip set and the clips played, playing or stopped, the
// state played and the parameters set) so a run can read what a player would see or hear.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		/// <summary>A silent clip of this name (the start's placeholder).</summary>
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class AudioSource : Behaviour
	{
		AudioClip m_Clip;
		float m_Volume = 1f, m_Pitch = 1f;
		bool m_PlayOnAwake = true, m_IgnoreListenerPause;
		[NonSerialized] bool m_IsPlaying;
		[NonSerialized] readonly List<AudioClip> m_Played = new List<AudioClip>();

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public bool ignoreListenerPause { get { return m_IgnoreListenerPause; } set { m_IgnoreListenerPause = value; } }
		/// <summary>Whether Play was called (the silent clips never end).</summary>
		public bool isPlaying { get { return m_IsPlaying; } }
		/// <summary>Every clip played on this source, by Play or PlayOneShot, in order.</summary>
		public IList<AudioClip> played { get { return m_Played.AsReadOnly(); } }

		public void Play() { m_IsPlaying = m_Clip != null; if (m_Clip != null) m_Played.Add(m_Clip); }
		public void PlayOneShot(AudioClip clip) { if (clip != null) m_Played.Add(clip); }
	}

	public sealed class ParticleSystem : Component
	{
		[NonSerialized] bool m_IsPlaying;
		[NonSerialized] int m_PlayCount;

		public bool isPlaying { get { return m_IsPlaying; } }
		/// <summary>How many times Play was called.</summary>
		public int playCount { get { return m_PlayCount; } }

		public void Play() {
			foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) { ps.m_IsPlaying = true; ps.m_PlayCount++; }
		}

		public void Stop() {
			foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) ps.m_IsPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		[NonSerialized] readonly List<string> m_Triggers = new List<string>();
		[NonSerialized] string m_State;
		[NonSerialized] float m_StateTime;
		[NonSerialized] bool m_WasLive;
		string m_DefaultState;
		List<(string state, float time, string function)> m_Events = new List<(string, float, string)>();

		/// <summary>The triggers set, in order.</summary>
		public IList<string> triggers { get { return m_Triggers.AsReadOnly(); } }
		/// <summary>The state it plays each time its object becomes active (set up by the start, as its controller would).</summary>
		public string defaultState { get { return m_DefaultState; } set { m_DefaultState = value; } }

		/// <summary>An animation event: this many seconds into the state, the function of that name is called on the object's scripts.</summary>
		public void AddEvent(string state, float time, string function) { m_Events.Add((state, time, function)); }

		public void Play(string stateName) { m_State = stateName; m_StateTime = 0f; }
		public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }

		internal void Advance(float dt) {
			bool live = enabled && gameObject.isLive;
			if (live && !m_WasLive && m_DefaultState != null) Play(m_DefaultState);
			m_WasLive = live;
			if (!live || m_State == null) return;
			float before = m_StateTime;
			m_StateTime += dt;
			foreach (var e in m_Events.ToArray())
				if (e.state == m_State && e.time > before && e.time <= m_StateTime) Engine.SendMessage(gameObject, e.function);
		}
		public void SetTrigger(string name) { m_Triggers.Add(name); }
		public float GetFloat(string name) { return m_Floats.TryGetValue(name, out float v) ? v : 0f; }
		public void SetFloat(string name, float value) { m_Floats[name] = value; }
	}

	[Serializable]
	public struct Keyframe
	{
		float m_Time, m_Value;

		internal Keyframe(float time, float value) { m_Time = time; m_Value = value; }

		internal float time { get { return m_Time; } set { m_Time = value; } }
		public float value { get { return m_Value; } set { m_Value = value; } }
	}

	// Curves evaluate linearly between their keys and hold the end values outside them.
	[Serializable]
	public class AnimationCurve
	{
		Keyframe[] m_Keys = new Keyframe[0];

		public AnimationCurve() { }
		internal AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public Keyframe[] keys {
			get { return (Keyframe[])m_Keys.Clone(); }
			set { m_Keys = (Keyframe[])(value ?? new Keyframe[0]).Clone(); Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time)); }
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) {
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}

		public float Evaluate(float time) {
			if (m_Keys.Length == 0) return 0f;
			if (time <= m_Keys[0].time) return m_Keys[0].value;
			for (int i = 1; i < m_Keys.Length; i++) {
				if (time <= m_Keys[i].time) {
					Keyframe a = m_Keys[i - 1], b = m_Keys[i];
					float span = b.time - a.time;
					return span <= 0f ? b.value : a.value + (b.value - a.value) * (time - a.time) / span;
				}
			}
			return m_Keys[m_Keys.Length - 1].value;
		}
	}
}
