using UnityEngine;

/// <summary>
/// Lights the action button while something is inside the trigger and dims it on exit. When
/// enabled, flipLever only mirrors the lever with a 180 degree turn about y and changes nothing
/// else in the level.
/// </summary>
public class FakeLever : MonoBehaviour {

	private bool isEnabled;
	public bool flipped;
	private ActionBtn ab;

	// Use this for initialization
	void Start () {
		GameObject GO = GameObject.Find ("actionBtn");
		ab = GO.GetComponent<ActionBtn>();
	}
	
	void flipLever() {
		if(isEnabled) {
			transform.Rotate (0, 180, 0);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		ab.enable(true);
		isEnabled = true;
	}
	
	void OnTriggerExit2D(Collider2D other) {
		ab.enable(false);
		isEnabled = false;
	}//end OnTriggerExit2D
}
