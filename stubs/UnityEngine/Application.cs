// Stand-in for the Unity engine, so that the scripts in src/ run here: scenes, frames, time, input and a GUI drawn as text lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Application {
		public static Action[] levels;
		public static int loadedLevel;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static HashSet<GameObject> dead = new HashSet<GameObject>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static int? pending;

		public static void LoadLevel(int index) => pending = index;

		public static void Step() {
			Input.Edges();
			foreach (MonoBehaviour b in Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(started.Add).ToList()) {
				Call(b, "Start");
			}
			Physics.Step();
			Broadcast("Update");
			List<GameObject> live = Live();
			foreach (var r in routines.Where(r => r.at <= Time.time && live.Contains(r.owner.gameObject)).ToList()) {
				routines.Remove(r);
				Resume(r.owner, r.routine);
			}
			GUI.drawn = new List<string>();
			Broadcast("OnGUI");
			GUI.click = null;
			scene.RemoveAll(Dead);
			dead.Clear();
			if (pending is int index) {
				pending = null;
				scene.Clear();
				routines.Clear();
				started.Clear();
				loadedLevel = index;
				levels[index]();
			}
			Time.time += Time.deltaTime;
		}

		internal static List<GameObject> Live() => scene.Where(o => o.activeSelf).ToList();

		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) {
				routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
			}
		}

		internal static void Send(GameObject target, string message, params object[] args) {
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) {
				Call(b, message, args);
			}
		}

		static void Broadcast(string message) => Live().ForEach(o => Send(o, message));

		static void Call(MonoBehaviour b, string message, params object[] args) =>
			b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);

		static bool Dead(GameObject o) => o != null && (dead.Contains(o) || Dead(o.transform.parent?.gameObject));
	}

	public static class Time {
		public static float timeScale = 1;
		public static float time;
		/// <summary>
		/// Each frame lasts a fixed timeScale/30 seconds here, unlike Unity, where deltaTime is the
		/// measured time of the last frame.
		/// </summary>
		public static float deltaTime => timeScale / 30;
	}

	public class WaitForSeconds(float seconds) {
		internal float seconds = seconds;
	}

	public static class Input {
		public static HashSet<string> held = new HashSet<string>();
		static HashSet<string> last = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

		internal static void Edges() {
			down = held.Except(last).ToHashSet();
			up = last.Except(held).ToHashSet();
			last = held.ToHashSet();
		}

		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(string name) => down.Contains(name);
		public static bool GetKeyUp(string name) => up.Contains(name);
		/// <summary>
		/// Any axis name reads only the held "right" and "left" keys as 1 or -1, unlike Unity,
		/// which reads the named axis from the input settings and smooths it.
		/// </summary>
		public static float GetAxis(string axisName) => GetKey("right") ? 1 : GetKey("left") ? -1 : 0;
	}

	public static class Random {
		static System.Random source = new System.Random();
		public static float value => source.NextSingle();
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 600, unlike Unity, where these give the size of the actual window.
		/// </summary>
		public static int width = 800, height = 600;
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		public static string click;
		public static List<string> drawn = new List<string>();

		public static void Label(Rect position, string text) => drawn.Add("Label: " + text);

		public static string TextField(Rect position, string text) {
			drawn.Add("TextField: " + text);
			return text;
		}

		public static bool Button(Rect position, string text) {
			drawn.Add("Button: " + text);
			bool clicked = click == text;
			click = clicked ? null : click;
			return clicked;
		}

		public static Rect Window(int id, Rect clientRect, Action<int> func, string text) {
			drawn.Add("Window: " + text);
			func(id);
			return clientRect;
		}
	}
}
