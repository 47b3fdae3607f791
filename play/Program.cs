// The start: does Unity's part for the game. It registers a builder per scene, loads the scene named on
// the command line (sqrl_game by default), and runs frames while it reads one command a line on stdin:
//   a KeyCode name (Return, UpArrow, Escape, F2, Z...)  down for one frame, up the next
//   hold KEY / release KEY                              press or release a key
//   button NAME                                         tap a named input button ("button P1 button 0")
//   axis NAME VALUE                                     set an axis until changed ("axis P1 X axis -1")
//   pads NAME,NAME                                      set the joystick names
//   click X Y                                           click mouse button 0 at screen pixel X,Y
//   touch X Y                                           touch there for one frame (mouse button 0 too)
//   touch X Y SECONDS                                   touch there and hold it that long
//   wait SECONDS                                        run that much game time
//   quit (or the end of input)                          end the run
// Options: --screen WIDTHxHEIGHT sets the screen size (default 1280x720).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args) {
		string scene = "sqrl_game";
		// Any argument other than "--screen WIDTHxHEIGHT" names the scene, so with several the
		// last one wins.
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--screen" && i + 1 < args.Length) {
				string[] wh = args[++i].Split('x');
				// "1280x720" splits on 'x' into 1280 and 720.
				Screen.SetSize(int.Parse(wh[0]), int.Parse(wh[1]));
			} else {
				scene = args[i];
			}
		}
		Scenes.Register();
		// Exits with 1 before reading any input when the scene fails to load.
		if (!Engine.LoadScene(scene)) return 1;
		Run(Console.In);
		return 0;
	}

	public static void Run(TextReader input) {
		string line;
		// The game's own quit request is checked before each read, so no further line is consumed
		// after it.
		while (!Engine.quitRequested && (line = input.ReadLine()) != null) {
			if (!Command(line)) break;
		}
	}

	/// <summary>Runs one command line; false when it asks to end the run.</summary>
	public static bool Command(string line) {
		// Only bad numbers, unknown keys and missing arguments are reported and skipped; any other
		// exception ends the run.
		try {
			return Run(line.Trim());
		} catch (FormatException e) {
			Console.WriteLine("ERROR: bad command '" + line + "': " + e.Message);
			return true;
		} catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentOutOfRangeException) {
			Console.WriteLine("ERROR: bad command '" + line + "'");
			return true;
		}
	}

	static bool Run(string line) {
		// Blank lines and # comments run no frame.
		if (line.Length == 0 || line.StartsWith("#")) return true;
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		switch (verb) {
			case "quit":
				return false;
			case "wait":
				Engine.RunFor(Number(rest));
				return true;
			case "hold":
			case "release":
				Input.SetKey(Key(rest), verb == "hold");
				Engine.Frame();
				return true;
			case "button":
				// A tap runs two frames, one with the button down and one with it up again.
				Input.TapButton(rest);
				Engine.Frame();
				Engine.Frame();
				return true;
			case "axis": {
				int last = rest.LastIndexOf(' ');
				Input.SetAxis(rest.Substring(0, last), Number(rest.Substring(last + 1)));
				Engine.Frame();
				return true;
			}
			case "pads":
				Input.SetJoystickNames(rest.Length == 0 ? new string[0] : rest.Split(','));
				Engine.Frame();
				return true;
			case "click": {
				string[] xy = rest.Split(' ');
				Input.SetMousePosition(Number(xy[0]), Number(xy[1]));
				Input.TapKey(KeyCode.Mouse0);
				Engine.Frame();
				Engine.Frame();
				return true;
			}
			case "touch": {
				string[] xy = rest.Split(' ');
				Input.AddTouch(Number(xy[0]), Number(xy[1]));
				// Without SECONDS the touch lasts one frame; either way one more frame runs after
				// it is lifted.
				if (xy.Length > 2) Engine.RunFor(Number(xy[2])); else Engine.Frame();
				Input.LiftTouches();
				Engine.Frame();
				return true;
			}
			default:
				// An unknown verb is taken as a whole-line key name, so "Return" works but a name
				// with a space does not.
				Input.TapKey(Key(line));
				Engine.Frame();
				Engine.Frame();
				return true;
		}
	}

	static KeyCode Key(string name) {
		// Enum.TryParse accepts any integer string as a KeyCode, so "5" would otherwise pass as a
		// key.
		if (Enum.TryParse(name, true, out KeyCode key) && !int.TryParse(name, out _)) return key;
		throw new FormatException("unknown key: " + name);
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
