// Stand-in for the on-screen joystick of Unity's mobile standard assets: position, each axis -1..1,
// from a touch held inside its zone (a centre and a radius in screen pixels), zero when none is.
using UnityEngine;

public class Joystick : MonoBehaviour {
	public Vector2 position;
	public Vector2 centre = new Vector2(200, 200);
	public float radius = 150;

	void Update() {
		position = Vector2.zero;
		for (int i = 0; i < Input.touchCount; i++) {
			Touch t = Input.GetTouch(i);
			Vector2 d = (t.position - centre) / radius;
			if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled && ((Vector3)d).magnitude <= 1) {
				position = d;
			}
		}
	}
}
