/*
 * While something stands in its trigger, enables the action button and lets flipLever switch the
 * linked Grid on or off. Its audio starts or stops to match, and the lever is mirrored with a 180
 * degree turn about y. The grid is taken from the go object set in the inspector.
 */
using UnityEngine;

public class GridLever : MonoBehaviour {

	private bool isEnabled;
	public bool flipped;
	private Grid grid;
	public GameObject go;
	private ActionBtn ab;

	// Use this for initialization
	void Start () {
		grid = go.GetComponent<Grid>();
		GameObject GO = GameObject.Find ("actionBtn");
		ab = GO.GetComponent<ActionBtn>();
	}
	
	void flipLever() {
		// Outside the trigger flipLever does nothing, not even rotate.
		if(isEnabled) {
			if (!grid.isActive) {
				grid.isActive = true;
				grid.audio.Play ();
			} else {

				grid.isActive = false;
				grid.audio.Stop ();
			}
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
