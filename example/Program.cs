/*
 * Builds the game's five scenes in code and plays them from commands read on standard input,
 * printing the GUI's text whenever it changes. Main stores the builders, asks for scene 0 and runs
 * two frames. The load waits until the end of the first, still empty frame, so the menu is first
 * drawn in the second. After that each input line is one command, until input ends.
 */
using System;
using System.Linq;
using UnityEngine;

// Does the host's part, as the engine would: builds the five scenes of the build settings in code
// (each object a blank box with a name, a tag and a position) and runs the frames from typed commands.
public static class Program {
	static string shown = "";

	public static void Main() {
		Scenes();
		Application.LoadLevel(0);
		Run("2");
		for (string line; (line = Console.ReadLine()) != null;) {
			Run(line);
		}
	}

	public static void Scenes() {
		Action[] builders = {
			() => new GameObject("Menu").AddComponent<Menu>(),
			Level,
			() => new GameObject("History").AddComponent<History>(),
			() => new GameObject("Info").AddComponent<Info>(),
			() => { },
		};
		// Wraps each builder so that loading scene 2, for example, prints "scene 2" first; the
		// fifth builds nothing, so scene 4 only prints its line.
		Application.levels = builders.Select((build, index) => (Action)(() => {
			Console.WriteLine("scene " + index);
			build();
		})).ToArray();
	}

	static void Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (line == "look") {
			foreach (GameObject o in Application.Live()) {
				Console.WriteLine(FormattableString.Invariant($"{o.name} {o.transform.position.x:F2} {o.transform.position.y:F2}"));
			}
		} else if (words.Length > 1 && words[0] == "click") {
			Input.held.Clear();
			// Everything after "click " becomes the button text, so a label with spaces still
			// matches; held keys are dropped first and one frame runs.
			GUI.click = line.Substring(line.IndexOf("click") + 6);
			Application.Step();
		} else {
			// Any other line replaces the held keys with its non-numeric words and runs as many
			// frames as its first number, or one. So "right 10" holds right for ten frames, but a
			// key newly held counts as pressed only in the first of them, and an empty line or a
			// bare "1" releases all keys for one frame.
			Input.held = words.Where(w => !char.IsDigit(w[0])).ToHashSet();
			int frames = words.Where(w => char.IsDigit(w[0])).Select(int.Parse).DefaultIfEmpty(1).First();
			for (int i = 0; i < frames; i++) {
				Application.Step();
			}
		}
		string drawn = string.Join("\n", GUI.drawn);
		// The drawing is compared once per command, after its last frame, and printed only when it
		// differs from the last one shown.
		if (drawn != shown) {
			Console.WriteLine(shown = drawn);
		}
	}

	static void Level() {
		new GameObject("Level").AddComponent<level1>();
		Box("Ground", "Untagged", 8, -0.5f, new Vector3(60, 1, 2));
		Box("Wall", "Barrier", -12, 5, new Vector3(1, 10, 2));
		Box("Wall", "Barrier", 28, 5, new Vector3(1, 10, 2));
		GameObject gray = new GameObject("BackgroundGray"), color = new GameObject("BackgroundColor");
		// The colour background starts inactive, so Live skips it: it gets no messages and `look`
		// does not list it.
		color.SetActive(false);

		GameObject robot = Box("Player", "Player", 0, 1, new Vector3(1, 2, 1));
		robot.AddComponent<Rigidbody>().mass = 25;
		robot.AddComponent<Animator>();
		player p = robot.AddComponent<player>();
		Child(robot, "ShotArea", 0.8f, 0.5f);
		Box("Item", "Item", 3, 1, new Vector3(1, 1, 1)).AddComponent<item>();

		GameObject foe = Box("Enemy", "Enemy", 14, 0.5f, new Vector3(1, 1, 1));
		enemy e = foe.AddComponent<enemy>();
		e.fireRate = 2;
		e.bullet = Shot("EnemyShot", 6, 10);
		foe.AddComponent<chalengeOne>();
		Child(foe, "ShotArea", -0.8f, 0);
		GameObject enemyGray = Child(foe, "EnemyGray", 0, 0), enemyColor = Child(foe, "EnemyColor", 0, 0);
		enemyColor.SetActive(false);

		GameObject target = Box("PlataformTarget", "Barrier", 14, 1.6f, new Vector3(2, 1, 1));
		Rigidbody body = target.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		target.AddComponent<level1Plataform>().life = 3;
		target.SetActive(false);

		p.avgTranslateSpeed = 4;
		p.avgShot = 0.3f;
		p.bullet = Shot("Shot", 10, 0);
		p.bgColor = color;
		p.bgGray = gray;
		p.level1Plataform = target;
		p.enemyGray = enemyGray;
		p.enemyColor = enemyColor;

		CameraFollow view = new GameObject("Camera").AddComponent<CameraFollow>();
		view.transform.position = new Vector3(0, 5, -10);
		view.Target = robot.transform;
		view.speed = 0.2f;
	}

	static GameObject Box(string name, string tag, float x, float y, Vector3 size) {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<Collider>().size = size;
		return o;
	}

	/// <summary>
	/// A child's world position is its parent's position plus the parent's rotation applied to the
	/// local offset, so the ShotArea turns with the robot.
	/// </summary>
	static GameObject Child(GameObject parent, string name, float x, float y) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// Builds an inactive bullet template: Instantiate copies its components onto a new, active
	/// object, while the template gets no frames; as a trigger it blocks no body and reports
	/// OnTriggerEnter.
	/// </summary>
	static bullet Shot(string name, float speed, int power) {
		GameObject o = Box(name, "Untagged", 0, 0, new Vector3(0.2f, 0.2f, 0.2f));
		o.collider.isTrigger = true;
		o.transform.Rotate(new Vector3(0, 90, 0));
		o.SetActive(false);
		bullet b = o.AddComponent<bullet>();
		b.avgSpeed = speed;
		b.power = power;
		return b;
	}
}
