// Stand-in for the Unity 4 engine's components that the game's scripts use: renderers, GUI text,
// sound, 2D bodies and colliders, the camera and the screen. Plain state only: nothing is drawn,
// nothing sounds, and no physics is simulated.
using System.Linq;

namespace UnityEngine {

public class Material {
	public Color color = Color.white;
}

public class Renderer : Component {
	public bool enabled = true;
	public Material material = new Material();
}

public class SpriteRenderer : Renderer {
	public Color color = Color.white;
}

public class GUIText : Behaviour {
	public string text = "";
	public int fontSize;
	public Material material = new Material();
}

public class AudioClip : Object {
	public float length { get; private set; }
	public AudioClip(string name, float length) { this.name = name; this.length = length; }
}

public class AudioSource : Behaviour {
	public float volume = 1;
	public AudioClip clip;
	float startedAt = -1;

	public void Play() { startedAt = Time.time; }
	public void Stop() { startedAt = -1; }

	// Plays from Play until its clip's length has passed or Stop.
	public bool isPlaying { get { return startedAt >= 0 && clip != null && Time.time < startedAt + clip.length; } }
}

public class Rigidbody2D : Component {
	public Vector2 velocity;
}

// A box, 1 x 1 unless set, centred on its object.
public class Collider2D : Behaviour {
	public Vector2 size = new Vector2(1, 1);

	internal bool Holds(Vector2 p) {
		Vector3 c = transform.position;
		return Mathf.Abs(p.x - c.x) <= size.x / 2 && Mathf.Abs(p.y - c.y) <= size.y / 2;
	}
}

public class Collision2D {
	public GameObject gameObject { get; private set; }
	public Collision2D(GameObject other) { gameObject = other; }
}

public struct RaycastHit2D {
	public Collider2D collider;
}

public static class Physics2D {
	// With no direction: the active collider whose box holds the point.
	public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
		return new RaycastHit2D { collider = Object.FindObjectsOfType(typeof(Collider2D)).Cast<Collider2D>().FirstOrDefault(c => c.enabled && c.Holds(origin)) };
	}
}

public static class Screen {
	public static int width { get; set; }
	public static int height { get; set; }
}

// A plain orthographic camera: orthographicSize world units from its centre to the top of the screen.
public class Camera : Behaviour {
	public float orthographicSize = 5;

	public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }

	float unitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }

	public Vector3 ScreenToWorldPoint(Vector3 p) {
		Vector3 c = transform.position;
		return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
	}

	public Vector3 WorldToScreenPoint(Vector3 p) {
		Vector3 c = transform.position;
		return new Vector3((p.x - c.x) / unitsPerPixel + Screen.width / 2f, (p.y - c.y) / unitsPerPixel + Screen.height / 2f, p.z - c.z);
	}

	public Vector3 WorldToViewportPoint(Vector3 p) {
		Vector3 s = WorldToScreenPoint(p);
		return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
	}
}

}
