// Stand-in for the Unity engine, which is not on these machines: only the members that the game's
// scripts call, and what the start needs to build a scene as the engine would. No rendering,
// physics, frames or quaternion maths.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		// As in the engine, an object reference tests true when the object is there.
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null);
		}
	}

	public class GameObject : Object {
		static readonly List<GameObject> scene = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (c => c is T);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>The newest active object of that name, or null.</summary>
		public static GameObject Find (string name) {
			return scene.FindLast (o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion rotation;

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform parent) {
			parent.children.Add (this);
		}
	}

	public class Texture : Object {
	}

	public class Sprite : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class Animator : Component {
		/// <summary>The state that Play last received; the engine would animate it.</summary>
		public string playedState { get; private set; }

		public void Play (string stateName) {
			playedState = stateName;
		}
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>Keeps the Euler angles it was made from, so rotations made alike compare equal.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return Euler (new Vector3 (x, y, z));
		}

		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}
}
