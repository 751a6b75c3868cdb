// Stands in for the Unity player: loads the scenes, runs the frames in Unity's order, feeds the typed input and prints what is on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

namespace Player
{
	/// <summary>
	/// Drives the game without a window. Host resets the shared static state of Engine, Input, Time
	/// and the rest, then builds the scene named in Options. After that, time moves only through
	/// Frame, which runs the fixed steps, Update, LateUpdate and end-of-frame work, and then swaps
	/// in any scene requested during the frame. Command turns a typed line into input held across
	/// frames and returns any new script errors. Show builds a text snapshot of the scene, the
	/// level in play, and the visible texts, buttons and tap targets, adding only sounds, reports
	/// and log lines that are new since the last snapshot.
	/// </summary>
	public class Options
	{
		public string prefsFile = "player.prefs";
		public bool android;
		public bool cheats;
		/// <summary>
		/// Load builds Title for any name it does not know.
		/// </summary>
		public string scene = "Title";
	}

	public class Host
	{
		/// <summary>
		/// Every Frame adds exactly this to Time.time: 60 frames per simulated second.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		/// <summary>
		/// Physics runs at 50 steps a second, so steps do not line up with frames; Frame carries
		/// the remainder.
		/// </summary>
		const float FixedStep = 0.02f;
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		public readonly Options options;
		public string sceneName;
		/// <summary>
		/// Time gathered toward the next fixed step, carried from frame to frame.
		/// </summary>
		float _fixedClock;
		/// <summary>
		/// How many entries of AudioSource.played, Board.reports, Debug.log and Engine.errors have
		/// already been shown, so each report lists only what is new.
		/// </summary>
		int _sounds, _reports, _logs, _errors;

		public Host(Options options)
		{
			this.options = options;
			// These statics outlive a Host, so each new Host clears them and starts from an empty
			// world with no keys, no touches, tilt (0, 0, -1) and the game phase "Game Start".
			Engine.Clear();
			Engine.objects.Clear();
			Engine.scripts.Clear();
			Engine.errors.Clear();
			Engine.executionOrder.Clear();
			AudioSource.played.Clear();
			Debug.log.Clear();
			Board.Reset();
			Input.keys.Clear(); Input.keysDown.Clear();
			Input.acceleration = new Vector3(0f, 0f, -1f);
			Input.touchList = new Touch[0];
			Time.time = 0f;
			Application.quit = false;
			Cursor.visible = true;
			SceneManager.pending = null;
			dogGamePhases.gamePhase = "Game Start";
		}

		public bool Quit { get { return Application.quit; } }

		public void Start()
		{
			// Prefs are read before the first scene is built, and one frame runs before any
			// command is taken.
			PlayerPrefs.Load(options.prefsFile);
			Load(options.scene);
			Frame();
		}

		void Load(string name)
		{
			// Engine.Clear drops the previous scene; loading stays set while the builder runs, and
			// EndLoading closes it.
			Engine.Clear();
			Engine.loading = true;
			switch (name)
			{
				case "MainLev": MainLev.Build(this); break;
				case "Orientation": SmallScenes.Orientation(); break;
				case "Testing": SmallScenes.Testing(); break;
				// An unknown name builds Title, and sceneName then records "Title" rather than the
				// name asked for.
				default: name = "Title"; SmallScenes.Title(); break;
			}
			Engine.EndLoading();
			sceneName = name;
		}

		// one frame: fixed steps (FixedUpdate, then physics and its messages), Update, LateUpdate, then Destroy and a scene swap
		public void Frame()
		{
			Time.time += FrameTime;
			_fixedClock += FrameTime;
			// The tolerance catches a clock a rounding error short of 0.02. Trace: 0.0167 gives no
			// step; 0.0333 gives one and leaves 0.0133; then 0.03, 0.0267 and 0.0233 each step; at
			// 0.02 one more step empties it. That is 5 physics steps every 6 frames.
			while (_fixedClock >= FixedStep - 1e-5f)
			{
				Time.inFixedStep = true;
				Engine.Call("FixedUpdate");
				Physics2D.Simulate(FixedStep);
				Time.inFixedStep = false;
				_fixedClock -= FixedStep;
			}
			Engine.Call("Update");
			Engine.Call("LateUpdate");
			// Destruction and other end-of-frame work happen after LateUpdate, so every script in
			// this frame still saw the objects.
			Engine.EndOfFrame();
			PlayerPrefs.Flush();
			// keysDown and mouseDown are one-frame flags, cleared once every script has seen them;
			// held keys and buttons stay.
			Input.keysDown.Clear();
			Array.Clear(Input.mouseDown, 0, 3);
			if (SceneManager.pending != null)
			{
				// pending is cleared before Load, so a scene change requested while the new scene
				// builds waits until the end of the next frame.
				string next = SceneManager.pending;
				SceneManager.pending = null;
				Load(next);
			}
		}

		public void Wait(float seconds)
		{
			// Wait(0) still runs one frame and Wait(0.5f) runs 30; the loop stops early once the
			// game quits.
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !Quit; i++) Frame();
		}

		void Press(Vector2 at, bool down)
		{
			// Sets the mouse and a single touch at the same point, so mouse and touch controls see
			// the same press; down marks only its first frame.
			Input.mousePosition = at;
			Input.mouse[0] = true;
			Input.mouseDown[0] = down;
			Input.touchList = new[] { new Touch { position = at } };
		}

		void Release()
		{
			// mousePosition keeps the last point after release.
			Input.mouse[0] = false;
			Input.touchList = new Touch[0];
		}

		// a press for one frame, then two frames, so a physics step comes for the finger follower's trigger
		public void Tap(Vector2 at)
		{
			Press(at, true);
			Frame();
			Release();
			Frame();
			Frame();
		}

		public void Drag(Vector2 from, Vector2 to, float seconds)
		{
			// Runs frames + 1 pressed frames from one end to the other; over 0.5 s that is 31
			// frames, moving 1/30 of the way each frame, with down only on the first.
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i <= frames && !Quit; i++)
			{
				Press(Vector2.Lerp(from, to, i / (float)frames), i == 0);
				Frame();
			}
			Release();
			Frame();
		}

		public void Key(KeyCode key, float seconds)
		{
			// keysDown lasts one frame because Frame clears it; the key stays held for Wait's
			// frames, and the "key" command holds it for a single frame.
			Input.keys.Add(key);
			Input.keysDown.Add(key);
			Wait(seconds);
			Input.keys.Remove(key);
		}

		public static GameObject Shown(string name)
		{
			// Gives the first match in creation order, skipping destroyed objects, prefab assets
			// and inactive objects.
			return Engine.objects.FirstOrDefault(go => !go.destroyed && !go.isAsset && go.name == name && go.activeInHierarchy);
		}

		public static bool Clickable(Button b)
		{
			// A button counts only when it is enabled, interactable and live, and its nearest
			// canvas is on or it has none.
			if (b == null || !b.enabled || !b.interactable || !Engine.Live(b)) return false;
			Canvas canvas = b.GetComponentInParent<Canvas>();
			return canvas == null || canvas.enabled;
		}

		public string Command(string line)
		{
			string[] p = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			// rest is everything after the command word, inner spaces kept, so object names with
			// spaces work for tap and click.
			string rest = line.Trim().Substring(p[0].Length).Trim();
			string said = "";
			try
			{
				switch (p[0])
				{
					case "wait": Wait(F(p[1])); break;
					case "tilt": Input.acceleration = new Vector3(F(p[1]), F(p[2]), F(p[3])); Frame(); break;
					case "drag": Drag(new Vector2(F(p[1]), F(p[2])), new Vector2(F(p[3]), F(p[4])), F(p[5])); break;
					case "key": said = KeyCommand(p[1], FrameTime); break;
					case "hold": said = KeyCommand(p[1], F(p[2])); break;
					case "tap":
						// "tap 12 5" taps a screen point; any other form treats the rest of the
						// line as an object name.
						if (p.Length == 3 && float.TryParse(p[1], NumberStyles.Float, Inv, out float x)) { Tap(new Vector2(x, F(p[2]))); break; }
						said = TapObject(rest);
						break;
					case "click": said = Click(rest); break;
					// Holds the right button for 0.1 s (6 frames), with down set only for the
					// first.
					case "rightclick": Input.mouse[1] = Input.mouseDown[1] = true; Wait(0.1f); Input.mouse[1] = false; break;
					// show and prefs return their text without the error suffix; Show adds new
					// errors itself.
					case "show": return Show();
					case "prefs": return Prefs();
					case "quit": Application.quit = true; break;
					default: return "unknown command: " + p[0];
				}
			}
			catch (IndexOutOfRangeException) { return "missing a value: " + line.Trim(); }
			catch (FormatException) { return "not a number in: " + line.Trim(); }
			// Errors gives "" when nothing new failed, so a quiet command answers with said alone.
			return said + Errors();
		}

		/// <summary>
		/// Invariant culture, so "0.5" parses the same whatever the machine's locale.
		/// </summary>
		static float F(string s) { return float.Parse(s, Inv); }

		string KeyCommand(string name, float seconds)
		{
			// A lone digit becomes its Alpha key ("3" gives Alpha3); parsing ignores case, so
			// "space" finds Space.
			if (name.Length == 1 && char.IsDigit(name[0])) name = "Alpha" + name;
			if (!Enum.TryParse(name, true, out KeyCode key)) return "no key " + name;
			Key(key, seconds);
			return "";
		}

		string TapObject(string name)
		{
			GameObject go = Shown(name);
			// Uses the first camera on an active object in creation order.
			Camera cam = Engine.objects.Where(o => !o.isAsset && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
			if (go == null || cam == null) return name + " is not on screen";
			Vector3 at = cam.WorldToScreenPoint(go.transform.position);
			// A point outside the screen rectangle is refused rather than tapped.
			if (at.x < 0 || at.y < 0 || at.x > Screen.width || at.y > Screen.height) return name + " is not on screen";
			Tap(at);
			return "";
		}

		string Click(string name)
		{
			// The first object of that name whose Button passes Clickable; onClick runs directly,
			// without a pointer, and one frame follows.
			Button button = Engine.objects.Where(o => !o.destroyed && o.name == name).Select(o => o.GetComponent<Button>()).FirstOrDefault(Clickable);
			if (button == null) return name + " is not a button on screen";
			button.onClick.Invoke();
			Frame();
			return "";
		}

		string Errors()
		{
			var sb = new StringBuilder();
			// _errors moves past each error as it is printed, so each error is reported once; the
			// leading newline is trimmed.
			for (; _errors < Engine.errors.Count; _errors++) sb.Append("\nerror: " + Engine.errors[_errors]);
			return sb.ToString().TrimStart('\n');
		}

		public string Prefs()
		{
			return string.Join("\n", PlayerPrefs.All.Select(p => p.Key + " = " + Convert.ToString(p.Value, Inv)));
		}

		public string Show()
		{
			var sb = new StringBuilder();
			sb.Append("scene " + sceneName);
			var ui = Find<dogUIManager>();
			var game = Find<dogGameScript>();
			if (ui != null)
			{
				sb.Append(", page \"" + ui.currentPage + "\"");
				if (!string.IsNullOrEmpty(ui.currentSettingsPage)) sb.Append(", settings page \"" + ui.currentSettingsPage + "\"");
				if (!string.IsNullOrEmpty(ui.currentUnlockPage)) sb.Append(", unlock page \"" + ui.currentUnlockPage + "\"");
				sb.Append(", phase \"" + dogGamePhases.gamePhase + "\"");
				var input = game.inputManager;
				sb.Append(", controls " + (input.keyboardControls ? "keyboard" : input.mouseControls ? "mouse" : input.touchControls ? "touch" : "tilt"));
				if (game.soundManager.muteMusic) sb.Append(", music muted");
				if (game.soundManager.mute) sb.Append(", effects muted");
				var colors = ui.GetComponent<dogColorManager>();
				// The palette is found by matching the camera background against role 0 of each
				// palette.
				sb.Append(", palette " + PaletteOf(colors, 0, game.cam.backgroundColor));
				if (ui.currentPage == "Color Unlock")
					sb.Append(" (preview of " + PaletteOf(colors, 2, GameObject.Find("PaletteExample_blue").GetComponent<Renderer>().material.color) + ")");
			}
			if (!Cursor.visible) sb.Append(", cursor hidden");
			if (Shown("Orientation Page")?.GetComponent<Canvas>().enabled == true) sb.Append(", \"Orientation Page\" (hold the device upright)");
			sb.Append('\n');
			if (game != null && game.levelManager.currentLevel != null)
			{
				dogLevels level = game.levelManager.currentLevel;
				sb.AppendFormat(Inv, "level {0}{1}: countdown {2:0.0} of {3:0}, points {4:0}/{5:0}{6}{7}{8}\n", level.levelNum,
					level.tutorial ? " (tutorial)" : game.dailyLevelManager.inDailyLevel ? string.Format(Inv, " (daily {0} of 5, total time {1:0.0} of {2:0})", game.dailyLevelManager.dailyLevelNum,
					game.dailyLevelManager.currentTime, game.dailyLevelManager.totalTime) : "",
					level.countDown, level.levelStartScore, game.points, game.maxPoints,
					game.gamePaused ? ", paused" : "", game.win ? ", won" : "", game.lose ? ", lost" : "");
				Vector3 pp = game.player.transform.position;
				sb.AppendFormat(Inv, "player at ({0:0.0}, {1:0.0}), threshold {2:0.00}\n", pp.x, pp.y, game.playerThreshold);
				foreach (var dot in game.allDots.Where(d => d != null))
					sb.AppendFormat(Inv, "  dot {0} at ({1:0.0}, {2:0.0}), {3:0} points{4}\n", dot.name, dot.transform.position.x, dot.transform.position.y,
						dot.currentPoints, dot.locked ? ", locked" : dot.stuck ? ", stuck" : "");
			}
			// Stars are counted only on pages whose names end in "Win Page": the win page and the
			// daily win page.
			if (ui != null && ui.currentPage.EndsWith("Win Page") && ui.scoreStars != null)
				sb.Append("stars: " + ui.scoreStars.Count(s => s != null && s.enabled) + " of 3\n");
			// Texts with alpha at or below 0.05 count as faded out; line breaks print as " | ".
			var texts = Visible<Text>().Where(t => t.text.Trim().Length > 0 && t.color.a > 0.05f).ToList();
			if (texts.Count > 0) sb.Append("texts:\n" + string.Concat(texts.Select(t => "  " + t.name + ": " + t.text.Replace("\n", " | ") + "\n")));
			var stars = Visible<dogUIStar>().Where(s => s.GetComponent<Renderer>().enabled).ToList();
			if (stars.Count > 0) // per row of the stats page, as dogUIStar places them from SixPointStar
			{
				var rows = new int[14];
				// The row is the distance below SixPointStar in steps of 1.87, the spacing MainLev
				// uses: a star 3.74 units lower lands in row 2.
				foreach (var star in stars) rows[(int)Math.Round((Shown("SixPointStar").transform.position.y - star.transform.position.y) / 1.87f)]++;
				// Trailing empty rows are dropped, so counts 3, 3, 1, then zeros print as "3 3 1".
				sb.Append("stars: " + string.Join(" ", rows.Take(Array.FindLastIndex(rows, n => n > 0) + 1)) + "\n");
			}
			var accel = Find<AccelTesting>();
			if (accel != null) sb.AppendFormat(Inv, "AccelTesting: tilt ({0:0.00}, {1:0.00}, {2:0.00}), angle {3:0}\n", accel.accel.x, accel.accel.y, accel.accel.z, accel.angle);
			var switcher = Find<SoundSwitcher>();
			if (switcher != null) sb.Append("SoundSwitcher clip: " + switcher.GetComponent<AudioSource>().clip.name + "\n");
			var buttons = Visible<Button>().Where(Clickable).Select(b => b.name).ToList();
			if (buttons.Count > 0) sb.Append("buttons: " + string.Join(", ", buttons) + "\n");
			// A collider is listed only if its name passes Tappable and it or a child renders
			// something; Distinct merges equal labels.
			var taps = Visible<Collider2D>().Where(c => c.enabled && Tappable(c.name) && c.GetComponentsInChildren<Renderer>().Any(r => r.enabled))
				.Select(c => TapLabel(c)).Distinct().ToList();
			if (taps.Count > 0) sb.Append("to tap: " + string.Join(", ", taps) + "\n");
			var icons = Visible<dogBundleIcon>().Where(i => i.icon != null && i.icon.GetComponent<Renderer>().enabled).Select(i => i.name).ToList();
			if (icons.Count > 0) sb.Append("icons: " + string.Join(", ", icons) + "\n");
			Since(sb, "sounds", AudioSource.played, ref _sounds);
			Since(sb, "reports", Board.reports, ref _reports);
			Since(sb, "log", Debug.log, ref _logs);
			string errors = Errors();
			if (errors.Length > 0) sb.Append(errors + "\n");
			return sb.ToString().TrimEnd('\n');
		}

		// which of the nine palettes holds this colour in this role (0 background, 2 blue)
		static int PaletteOf(dogColorManager colors, int role, Color c)
		{
			// Compares colours exactly and returns 0 when none of the nine palettes matches.
			for (int n = 1; n <= 9; n++) if (colors.GrabColorPalette(n)[role] == c) return n;
			return 0;
		}

		static bool Tappable(string name)
		{
			// The lower-case "button" covers names such as "Pause button" and "Restart button".
			return name == "BackButton" || name.Contains("Bundle") || name.Contains("Level") || name.Contains("Settings")
				|| name.Contains("StatsButton") || name.Contains("DailyButton") || name.Contains("Mute") || name.Contains("button");
		}

		static string TapLabel(Collider2D c)
		{
			var dot = c.GetComponent<dogLevelDot>();
			if (dot == null) return c.name;
			// A tutorial dot shows "tutorial", a locked one "locked", one with a best score above
			// 0 shows it to two places (for example "best 41.25"), and any other shows "open".
			string state = dot.tutorialDot ? "tutorial" : dot.locked ? "locked" : PlayerPrefs.GetFloat("BestScore Level" + dot.levelNum) > 0f
				? "best " + PlayerPrefs.GetFloat("BestScore Level" + dot.levelNum).ToString("0.00", Inv) : "open";
			return c.name + " " + dot.levelNum + " (" + state + ")";
		}

		static void Since(StringBuilder sb, string title, List<string> list, ref int seen)
		{
			// A list shorter than seen has been cleared, so counting starts again from its
			// beginning.
			if (seen > list.Count) seen = 0;
			var runs = new List<string>();
			for (int i = seen; i < list.Count; i++)
			{
				int n = 1;
				// Equal neighbours collapse into one run: absorb, absorb, dot stick prints as
				// "absorb x2; dot stick".
				while (i + 1 < list.Count && list[i + 1] == list[i]) { i++; n++; }
				runs.Add(n > 1 ? list[i] + " x" + n : list[i]);
			}
			if (runs.Count > 0) sb.Append(title + ": " + string.Join("; ", runs) + "\n");
			// Everything up to here is now seen, even if nothing was printed.
			seen = list.Count;
		}

		public static T Find<T>() where T : Component
		{
			return Visible<T>().FirstOrDefault();
		}

		// the components on live objects, in the order the objects were made; UI only where its canvas is on
		static IEnumerable<T> Visible<T>() where T : Component
		{
			// Walks a snapshot of the object list, so objects made or removed while the caller
			// consumes the sequence cannot disturb it.
			foreach (var go in Engine.objects.ToArray())
			{
				if (go.destroyed || go.isAsset || !go.activeInHierarchy) continue;
				foreach (var c in go.components)
					if (c is T t && !c.destroyed && (!(c is Behaviour b) || b.enabled || c is Collider2D) && (!(c is Graphic) || CanvasOn(c))) yield return t;
			}
		}

		static bool CanvasOn(Component c)
		{
			// Uses the nearest canvas among the parents; a component under none counts as shown.
			Canvas canvas = c.GetComponentInParent<Canvas>();
			return canvas == null || canvas.enabled;
		}
	}
}
