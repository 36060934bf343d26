// Stand-in for the Unity 4 engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), written from what the game's scripts call. No renderer, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Object {
	internal bool destroyed;
	public virtual string name { get; set; }

	// A destroyed object compares equal to null, as the scripts' null checks expect.
	public static bool operator ==(Object a, Object b) {
		bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
		return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
	}
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public override bool Equals(object o) { return o is Object && this == (Object)o; }
	public override int GetHashCode() { return base.GetHashCode(); }

	public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

	// GameObject gives the active objects; a component type its components on active objects.
	public static Object[] FindObjectsOfType(Type type) {
		IEnumerable<GameObject> active = Host.objects.Where(g => g.activeInHierarchy).ToList();
		if (type == typeof(GameObject)) return active.ToArray<Object>();
		return active.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray<Object>();
	}

	/// <summary>
	/// Takes only a GameObject and copies each component but the transform field by field, so a
	/// field that pointed at a component of the original still points there, and a copied behaviour
	/// gets Awake and Start at the next Step. Unity also takes a component, points such fields at
	/// the copy's own components, and calls Awake within Instantiate.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)");
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.SetActive(source.activeSelf);
		foreach (Component c in source.components.Where(c => !(c is Transform))) {
			copy.Add(c.Clone());
		}
		return copy;
	}

	// Takes effect at the end of the frame.
	public static void Destroy(Object obj) { Host.doomed.Add(obj); }

	public static void DestroyImmediate(Object obj) {
		GameObject go = obj as GameObject;
		if (go != null) {
			foreach (Component c in go.components) c.destroyed = true;
			Host.objects.Remove(go);
		} else if (obj is Component) {
			((Component)obj).gameObject.components.Remove((Component)obj);
		}
		obj.destroyed = true;
	}
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	public bool activeSelf { get; private set; }
	/// <summary>
	/// With no parents here this is just activeSelf; in Unity an inactive parent also makes it
	/// false.
	/// </summary>
	public bool activeInHierarchy { get { return activeSelf; } }
	public Transform transform { get; private set; }

	public GameObject(string name) {
		this.name = name;
		activeSelf = true;
		transform = (Transform)Add(new Transform());
		Host.objects.Add(this);
	}

	internal Component Add(Component c) {
		c.gameObject = this;
		components.Add(c);
		if (c is MonoBehaviour) Host.fresh.Add((MonoBehaviour)c);
		return c;
	}

	public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
	public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
	public void SetActive(bool value) { activeSelf = value; }

	/// <summary>
	/// Matches the whole name only; Unity's Find also takes a path with slashes.
	/// </summary>
	public static GameObject Find(string name) {
		return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
	}

	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public GUIText guiText { get { return GetComponent<GUIText>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }

	public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

	// Calls the method of that name, public or private, on each behaviour of this object.
	public void SendMessage(string methodName, object value, SendMessageOptions options) {
		bool received = false;
		foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
			received |= b.Call(methodName, value);
		}
		if (!received && options == SendMessageOptions.RequireReceiver) {
			Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	public AudioSource audio { get { return gameObject.audio; } }
	public Renderer renderer { get { return gameObject.renderer; } }
	public GUIText guiText { get { return gameObject.guiText; } }
	public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

	internal Component Clone() { return (Component)MemberwiseClone(); }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	// Runs the routine to its first wait now; the host goes on with it once the wait is over.
	public void StartCoroutine(IEnumerator routine) { Host.Resume(new Host.Routine { owner = this, body = routine }); }

	internal bool Call(string methodName, object value) {
		for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
			MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(i => i.Name == methodName && i.GetParameters().Length <= 1);
			if (m != null) {
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
				return true;
			}
		}
		return false;
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;

	public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

	// Moves along the object's own axes.
	public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
}

}
