// Stands in for the Unity player's loop: not Unity. It keeps the scene's objects, sends the engine's
// messages by name (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnRenderImage, OnGUI,
// OnDisable, OnDestroy, the physics and mouse messages), destroys objects at the end of the frame and
// loads the scenes that the start registers. The start (play/) and the tests drive it through this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static string s_PendingScene;
		static bool s_Loading;
		static readonly Dictionary<Type, int> s_ExecutionOrder = new Dictionary<Type, int>();
		static float s_FixedAccumulator;

		internal static IEnumerable<GameObject> Objects { get { return s_Objects.ToArray(); } }
		internal static IEnumerable<T> All<T>() where T : Component {
			foreach (GameObject go in s_Objects.ToArray())
				foreach (Component c in go.m_Components.ToArray())
					if (c is T t && !c.m_Destroyed) yield return t;
		}

		/// <summary>The scene that was loaded last.</summary>
		public static string sceneName { get; private set; }
		/// <summary>Set by Application.Quit: the start ends its loop.</summary>
		public static bool quitRequested { get; internal set; }

		/// <summary>Registers the builder that makes the scene of this name.</summary>
		public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }

		internal static bool HasScene(string name) { return s_Scenes.ContainsKey(name); }

		/// <summary>Destroys the running scene and builds the named one now. As when Unity loads a scene, the
		/// objects are all made and their fields set before the first Awake.</summary>
		public static bool LoadScene(string name) {
			if (!s_Scenes.TryGetValue(name, out Action build)) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			ClearScene();
			sceneName = name;
			s_Loading = true;
			try {
				build();
			} finally {
				s_Loading = false;
			}
			Console.Out.WriteLine("Scene '" + name + "' loaded");
			foreach (GameObject go in s_Objects.ToArray())
				if (go.transform.m_Parent == null && !go.m_Destroyed) Refresh(go);
			return true;
		}

		internal static void RequestScene(string name) { s_PendingScene = name; }

		/// <summary>Makes a GameObject that is kept out of the scene: a prefab, to be cloned by Instantiate.</summary>
		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name);
			go.m_OutOfScene = true;
			return go;
		}

		/// <summary>Puts the engine back to its first state: no objects, time zero, no input.</summary>
		public static void Reset() {
			ClearScene();
			s_Scenes.Clear();
			s_ExecutionOrder.Clear();
			sceneName = null;
			quitRequested = false;
			s_FixedAccumulator = 0f;
			Time.Reset();
			Random.Reset();
			Input.Reset();
			Screen.SetSize(1280, 720);
			Physics.Reset();
			GUI.labels.Clear();
			Graphics.blits.Clear();
			QualitySettings.Reset();
		}

		static void ClearScene() {
			foreach (GameObject go in s_Objects.ToArray())
				if (go.transform.m_Parent == null) DestroyNow(go);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_DestroyQueue.Clear();
			s_PendingScene = null;
			Physics.Reset();
		}

		/// <summary>Runs frames for this much game time (at least one frame).</summary>
		public static void RunFor(float seconds) {
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}

		/// <summary>Runs one frame: fixed steps and physics, mouse messages, Update, LateUpdate, OnRenderImage, OnGUI, then the end of the frame.</summary>
		public static void Frame() {
			Time.BeginFrame(FrameTime);
			RunPendingStarts();

			s_FixedAccumulator += Time.deltaTime;
			while (s_FixedAccumulator >= Time.fixedDeltaTime - 1e-6f) {
				s_FixedAccumulator -= Time.fixedDeltaTime;
				Time.BeginFixedStep();
				Broadcast(m => m.FixedUpdate, true);
				Physics.Step(Time.fixedDeltaTime);
				Time.EndFixedStep();
			}

			Input.SendMouseMessages();
			Broadcast(m => m.Update, true);
			foreach (Animator animator in All<Animator>()) animator.Advance(Time.deltaTime);
			Broadcast(m => m.LateUpdate, true);
			RenderCameras();
			GUI.labels.Clear();
			Broadcast(m => m.OnGUI, false);

			for (int guard = 0; s_DestroyQueue.Count > 0 && guard < 100; guard++) {
				Object[] queue = s_DestroyQueue.ToArray();
				s_DestroyQueue.Clear();
				foreach (Object o in queue) DestroyNow(o);
			}
			if (s_PendingScene != null) {
				string name = s_PendingScene;
				s_PendingScene = null;
				LoadScene(name);
			}
			Input.EndFrame();
		}

		static bool IsRunning(MonoBehaviour mb) {
			return !mb.m_Destroyed && mb.m_Awoken && mb.enabled && mb.gameObject.isLive;
		}

		static void RunPendingStarts() {
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Started && IsRunning(mb)) EnsureStarted(mb);
		}

		static void EnsureStarted(MonoBehaviour mb) {
			if (mb.m_Started) return;
			mb.m_Started = true;
			Send(mb, mb.m_Messages.Start);
		}

		static void Broadcast(Func<Messages, MethodInfo> pick, bool start) {
			foreach (MonoBehaviour mb in s_Behaviours.ToArray()) {
				MethodInfo m = pick(mb.m_Messages);
				if (m == null || !IsRunning(mb)) continue;
				if (start) {
					EnsureStarted(mb);
					if (!IsRunning(mb)) continue;
				}
				Send(mb, m);
			}
		}

		// Each enabled camera hands the frame through the image effects on its object, in their order.
		static void RenderCameras() {
			Graphics.blits.Clear();
			foreach (Camera cam in All<Camera>()) {
				if (!cam.enabled || !cam.gameObject.isLive) continue;
				RenderTexture source = RenderTexture.GetTemporary(Screen.width, Screen.height, 24);
				foreach (Component c in cam.gameObject.m_Components.ToArray()) {
					if (!(c is MonoBehaviour mb) || mb.m_Messages.OnRenderImage == null || !IsRunning(mb)) continue;
					RenderTexture dest = RenderTexture.GetTemporary(Screen.width, Screen.height, 24);
					Send(mb, mb.m_Messages.OnRenderImage, source, dest);
					source = dest;
				}
			}
		}

		/// <summary>Sends a physics or mouse message by name to the scripts on an active object; as in Unity, disabled
		/// scripts get it too.</summary>
		internal static void SendMessage(GameObject go, Func<Messages, MethodInfo> pick, object arg) {
			foreach (Component c in go.m_Components.ToArray()) {
				if (!(c is MonoBehaviour mb) || mb.m_Destroyed || !mb.m_Awoken || !go.isLive) continue;
				MethodInfo m = pick(mb.m_Messages);
				if (m != null) Send(mb, m, arg);
			}
		}

		/// <summary>Calls the method of this name (taking no parameters) on the object's scripts, as GameObject.SendMessage does.</summary>
		internal static void SendMessage(GameObject go, string method) {
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_Destroyed && mb.m_Awoken && go.isLive) Send(mb, Messages.Find(mb.GetType(), method, 0));
		}

		internal static void Send(MonoBehaviour mb, MethodInfo m, params object[] args) {
			if (m == null) return;
			try {
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
			}
		}

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		internal static void Added(Component c) {
			Track(c);
			if (c is MonoBehaviour mb) Refresh(mb);
		}

		internal static void Track(Component c) {
			if (c is MonoBehaviour mb) {
				mb.m_Messages = Messages.For(mb.GetType());
				int order = OrderOf(mb), at = s_Behaviours.Count;
				while (at > 0 && OrderOf(s_Behaviours[at - 1]) > order) at--;
				s_Behaviours.Insert(at, mb);
			}
		}

		static int OrderOf(MonoBehaviour mb) { return s_ExecutionOrder.TryGetValue(mb.GetType(), out int o) ? o : 0; }

		/// <summary>The project's script execution order: scripts of a later order get their messages after the others (default 0).</summary>
		public static void SetExecutionOrder(Type script, int order) { s_ExecutionOrder[script] = order; }

		// Brings the scripts under this object up to date with its state: Awake when it first becomes
		// active in the scene, OnEnable/OnDisable as the script and its object turn on and off.
		internal static void Refresh(GameObject go) {
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb) Refresh(mb);
			foreach (Transform child in go.transform.m_Children.ToArray()) Refresh(child.gameObject);
		}

		internal static void Refresh(Behaviour b) {
			if (!(b is MonoBehaviour mb) || mb.m_Destroyed || s_Loading) return;
			bool live = mb.gameObject.isLive;
			if (live && !mb.m_Awoken) {
				mb.m_Awoken = true;
				Send(mb, mb.m_Messages.Awake);
				live = mb.gameObject.isLive && !mb.m_Destroyed;
			}
			bool want = live && mb.enabled && mb.m_Awoken;
			if (want && !mb.m_OnEnableCalled) {
				mb.m_OnEnableCalled = true;
				Send(mb, mb.m_Messages.OnEnable);
			} else if (!want && mb.m_OnEnableCalled) {
				mb.m_OnEnableCalled = false;
				Send(mb, mb.m_Messages.OnDisable);
			}
		}

		internal static void QueueDestroy(Object obj) { if (!s_DestroyQueue.Contains(obj)) s_DestroyQueue.Add(obj); }

		internal static void DestroyNow(Object obj) {
			if (obj.m_Destroyed) return;
			if (obj is GameObject go) {
				go.transform.m_Parent?.m_Children.Remove(go.transform);
				DestroyTree(go);
			} else if (obj is Transform) {
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			} else if (obj is Component c) {
				DestroyComponent(c);
				c.gameObject.m_Components.Remove(c);
			} else {
				obj.m_Destroyed = true;
			}
		}

		static void DestroyTree(GameObject go) {
			foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.gameObject);
			foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
			go.m_Destroyed = true;
			s_Objects.Remove(go);
		}

		static void DestroyComponent(Component c) {
			if (c.m_Destroyed) return;
			if (c is MonoBehaviour mb) {
				if (mb.m_OnEnableCalled) {
					mb.m_OnEnableCalled = false;
					Send(mb, mb.m_Messages.OnDisable);
				}
				if (mb.m_Awoken) Send(mb, mb.m_Messages.OnDestroy);
				s_Behaviours.Remove(mb);
			}
			c.m_Destroyed = true;
		}
	}

	// The engine messages a script type declares, found by name (private and inherited ones too).
	internal sealed class Messages
	{
		static readonly Dictionary<Type, Messages> s_Cache = new Dictionary<Type, Messages>();

		internal MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy, OnRenderImage,
			OnMouseDown, OnMouseUp, OnTriggerEnter, OnTriggerStay, OnTriggerExit, OnCollisionEnter, OnCollisionStay, OnCollisionExit;

		internal static Messages For(Type t) {
			if (s_Cache.TryGetValue(t, out Messages m)) return m;
			m = new Messages {
				Awake = Find(t, "Awake", 0), OnEnable = Find(t, "OnEnable", 0), Start = Find(t, "Start", 0),
				FixedUpdate = Find(t, "FixedUpdate", 0), Update = Find(t, "Update", 0), LateUpdate = Find(t, "LateUpdate", 0),
				OnGUI = Find(t, "OnGUI", 0), OnDisable = Find(t, "OnDisable", 0), OnDestroy = Find(t, "OnDestroy", 0),
				OnRenderImage = Find(t, "OnRenderImage", 2), OnMouseDown = Find(t, "OnMouseDown", 0), OnMouseUp = Find(t, "OnMouseUp", 0),
				OnTriggerEnter = Find(t, "OnTriggerEnter", 1), OnTriggerStay = Find(t, "OnTriggerStay", 1), OnTriggerExit = Find(t, "OnTriggerExit", 1),
				OnCollisionEnter = Find(t, "OnCollisionEnter", 1), OnCollisionStay = Find(t, "OnCollisionStay", 1), OnCollisionExit = Find(t, "OnCollisionExit", 1),
			};
			s_Cache[t] = m;
			return m;
		}

		// a method of that name taking no parameters or (at most) the message's parameters
		internal static MethodInfo Find(Type t, string name, int maxParams) {
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(x => x.Name == name && (x.GetParameters().Length == 0 || x.GetParameters().Length == maxParams))
					.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				if (m != null) return m;
			}
			return null;
		}
	}
}
