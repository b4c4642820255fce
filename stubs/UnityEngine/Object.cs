// Stand-in for the Unity engine, so that the scripts in src/ run here: objects, components and behaviours.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Copies only the object's own components and no children, unlike Unity, which also
			// clones the child objects.
			GameObject source = ((Component)original).gameObject, clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (Component part in source.components.Where(c => !(c is Transform))) {
				Component copy = (Component)part.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone.components.Find(c => c.GetType() == original.GetType());
		}

		public static void Destroy(Object obj) {
			// A destroyed component is removed at once, unlike Unity, which destroys it after the
			// current frame's Update.
			if (obj is GameObject gone) {
				Application.dead.Add(gone);
			} else {
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Application.scene.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => GetComponent<Transform>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Collider collider => gameObject.collider;
		public Rigidbody rigidbody => gameObject.rigidbody;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) => Application.Resume(this, routine);

		public static void print(object message) => System.Console.WriteLine(message);
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Transform parent;
		public Quaternion rotation;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			// Sets the local position even under a parent, unlike Unity, which converts the world
			// position into the parent's space.
			set => localPosition = value;
		}

		public Vector3 up => rotation * Vector3.up;

		public void Rotate(Vector3 eulerAngles) => rotation = new Quaternion(rotation.eulerAngles + eulerAngles);

		public void Translate(Vector3 translation) => localPosition += rotation * translation;

		public Transform FindChild(string name) => Application.scene.Find(o => o.transform.parent == this && o.name == name)?.transform;
	}
}
