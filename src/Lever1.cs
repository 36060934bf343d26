using UnityEngine;

/// <summary>
/// Lever that slides a wall while the player stands in its trigger.
/// </summary>
public class Lever1 : MonoBehaviour {
	public bool isEnabled;
	private ActionBtn ab;
	public bool flipped;
	private WallSlideOne mw;
    public GameObject go;
	
	// Use this for initialization
	void Start () {
		mw = go.GetComponent<WallSlideOne>();
		GameObject act = GameObject.Find("actionBtn");
		ab = act.GetComponent<ActionBtn>();
	}
	
	// switch the lever around
	private void flipLever(){
		if(isEnabled){
			// Direction comes from the wall's own flip state, so several levers on one wall stay
			// consistent.
			if(!mw.flip){
				flipped = true;
				mw.moveWall(true);
			}else{
				flipped = false;
				mw.moveWall(false);
			}
		transform.Rotate(0,180,0);
		}
	}
	
	// if the player is touching we can flip the lever
	private void OnTriggerEnter2D (Collider2D other) {
		ab.enable(true);
		isEnabled = true;
	}

	// if th elayer is not touching we cant
	private void OnTriggerExit2D (Collider2D other) {
		ab.enable(false);
		isEnabled = false;
	}
}
