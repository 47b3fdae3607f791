// Stands in for Unity's UnityEngine.Input: not Unity. The start sets the keys, named buttons and axes,
// mouse, touches and joystick names; the virtual buttons and axes of Unity's default input settings
// read the keys. A name the settings do not hold reads 0/false.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6,
		JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13,
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public class Input
	{
		// the virtual buttons and axes: negative keys, positive keys
		static readonly Dictionary<string, (KeyCode[] neg, KeyCode[] pos)> s_Virtual = new Dictionary<string, (KeyCode[], KeyCode[])> {
			{ "Horizontal", (new[] { KeyCode.LeftArrow, KeyCode.A }, new[] { KeyCode.RightArrow, KeyCode.D }) },
			{ "Vertical", (new[] { KeyCode.DownArrow, KeyCode.S }, new[] { KeyCode.UpArrow, KeyCode.W }) },
			{ "Submit", (new KeyCode[0], new[] { KeyCode.Return, KeyCode.Space }) },
			{ "Cancel", (new KeyCode[0], new[] { KeyCode.Escape, KeyCode.Backspace }) },
			{ "Fire1", (new KeyCode[0], new[] { KeyCode.LeftControl, KeyCode.Mouse0 }) },
		};

		static readonly HashSet<string> s_Held = new HashSet<string>(), s_Down = new HashSet<string>(), s_Up = new HashSet<string>(), s_Tapped = new HashSet<string>();
		static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static string[] s_Joysticks = new string[0];
		static Touch[] s_Touches = new Touch[0];
		static Vector3 s_Mouse;
		static bool s_ResetThisFrame;
		static GameObject s_MouseTarget;

		static string Key(KeyCode k) { return "key:" + k; }
		static string Button(string name) { return "btn:" + name; }

		public static bool GetKey(KeyCode key) { return !s_ResetThisFrame && s_Held.Contains(Key(key)); }
		public static bool GetKeyDown(KeyCode key) { return !s_ResetThisFrame && s_Down.Contains(Key(key)); }
		public static bool GetKeyUp(KeyCode key) { return !s_ResetThisFrame && s_Up.Contains(Key(key)); }

		public static bool GetButton(string buttonName) { return Any(buttonName, s_Held); }
		public static bool GetButtonDown(string buttonName) { return Any(buttonName, s_Down); }
		public static bool GetButtonUp(string buttonName) { return Any(buttonName, s_Up); }

		static bool Any(string name, HashSet<string> set) {
			if (s_ResetThisFrame || name == null) return false;
			if (set.Contains(Button(name))) return true;
			return s_Virtual.TryGetValue(name, out var v) && v.neg.Concat(v.pos).Any(k => set.Contains(Key(k)));
		}

		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }

		public static float GetAxisRaw(string axisName) {
			if (s_ResetThisFrame || axisName == null) return 0f;
			float value = s_Axes.TryGetValue(axisName, out float a) ? a : 0f;
			if (s_Virtual.TryGetValue(axisName, out var v)) {
				if (v.neg.Any(GetKey)) value -= 1f;
				if (v.pos.Any(GetKey)) value += 1f;
			}
			return Mathf.Clamp(value, -1f, 1f);
		}

		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static Vector3 mousePosition { get { return s_Mouse; } }

		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		public static string[] GetJoystickNames() { return (string[])s_Joysticks.Clone(); }

		// Nothing reads as pressed for the rest of this frame, and keys and buttons held now count as
		// released without an up event, so a press that led here does not act again when let go.
		// Touches are not input axes: they still read.
		public static void ResetInputAxes() {
			s_ResetThisFrame = true;
			s_Held.Clear();
		}

		// ---- driven by the start ----

		/// <summary>Presses (down this frame, held) or releases (up this frame) a key.</summary>
		public static void SetKey(KeyCode key, bool pressed) { Set(Key(key), pressed); }
		/// <summary>Down this frame, up the next.</summary>
		public static void TapKey(KeyCode key) { SetKey(key, true); s_Tapped.Add(Key(key)); }
		/// <summary>Presses or releases a named input button ("P1 button 0"); button k of any pad is also KeyCode.JoystickButtonk.</summary>
		public static void SetButton(string name, bool pressed) {
			Set(Button(name), pressed);
			int i = name.LastIndexOf("button ");
			if (i >= 0 && int.TryParse(name.Substring(i + 7), out int k) && k <= 13) SetKey(KeyCode.JoystickButton0 + k, pressed);
		}
		public static void TapButton(string name) {
			SetButton(name, true);
			s_Tapped.Add(Button(name));
			int i = name.LastIndexOf("button ");
			if (i >= 0 && int.TryParse(name.Substring(i + 7), out int k) && k <= 13) s_Tapped.Add(Key(KeyCode.JoystickButton0 + k));
		}
		/// <summary>Sets a named axis until it is changed.</summary>
		public static void SetAxis(string name, float value) { s_Axes[name] = value; }
		public static void SetJoystickNames(params string[] names) { s_Joysticks = names; }
		public static void SetMousePosition(float x, float y) { s_Mouse = new Vector3(x, y, 0f); }
		/// <summary>A finger down at this screen point: Began this frame, Stationary on later frames until lifted.
		/// As in Unity (simulateMouseWithTouches), the first touch is also mouse button 0 at its point.</summary>
		public static void AddTouch(float x, float y) {
			if (s_Touches.Length == 0) {
				SetMousePosition(x, y);
				SetKey(KeyCode.Mouse0, true);
			}
			s_Touches = s_Touches.Concat(new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } }).ToArray();
		}
		/// <summary>The fingers are lifted: their touches read Ended this frame and are gone the next; mouse button 0 is up.</summary>
		public static void LiftTouches() {
			if (s_Touches.Length > 0) SetKey(KeyCode.Mouse0, false);
			s_Touches = s_Touches.Select(t => new Touch { position = t.position, phase = TouchPhase.Ended }).ToArray();
		}

		static void Set(string id, bool pressed) {
			if (pressed && s_Held.Add(id)) s_Down.Add(id);
			if (!pressed && s_Held.Remove(id)) s_Up.Add(id);
		}

		// OnMouseDown goes to the object under the mouse, seen from the cameras (the nearest camera by depth
		// first); OnMouseUp to the object that took the press.
		internal static void SendMouseMessages() {
			if (GetMouseButtonDown(0)) {
				s_MouseTarget = null;
				foreach (Camera cam in Engine.All<Camera>().Where(c => c.enabled && c.gameObject.isLive).OrderByDescending(c => c.depth)) {
					if (Physics.Raycast(cam.ScreenPointToRay(s_Mouse), out RaycastHit hit)) {
						s_MouseTarget = hit.collider.gameObject;
						break;
					}
				}
				if (s_MouseTarget != null) Engine.SendMessage(s_MouseTarget, m => m.OnMouseDown, null);
			}
			if (GetMouseButtonUp(0) && s_MouseTarget != null) {
				GameObject target = s_MouseTarget;
				s_MouseTarget = null;
				if (target) Engine.SendMessage(target, m => m.OnMouseUp, null);
			}
		}

		internal static void EndFrame() {
			s_Down.Clear();
			s_Up.Clear();
			s_ResetThisFrame = false;
			s_Touches = s_Touches.Where(t => t.phase != TouchPhase.Ended).Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToArray();
			foreach (string id in s_Tapped) Set(id, false);
			s_Tapped.Clear();
		}

		internal static void Reset() {
			s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); s_Tapped.Clear(); s_Axes.Clear();
			s_Joysticks = new string[0];
			s_Touches = new Touch[0];
			s_Mouse = Vector3.zero;
			s_ResetThisFrame = false;
			s_MouseTarget = null;
		}
	}
}
