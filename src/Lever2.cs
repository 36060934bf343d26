using UnityEngine;

/// <summary>
/// Lever that rotates a wall; B key flips it too.
/// </summary>
public class Lever2 : MonoBehaviour {
	private ActionBtn ab;
	public bool flipped;
	private WallRotate mw;
	private bool isEnabled;
    public GameObject go;
	
	// Use this for initialization
	void Start () {
		mw = go.GetComponent<WallRotate>();
		GameObject act = GameObject.Find("actionBtn");
		ab = act.GetComponent<ActionBtn>();
	}
	
	// Update is called once per frame
	void Update () {
	   if(Input.GetKeyDown(KeyCode.B)){
	     flipLever();
	   }
	}
	
	// switch the lever around
	private void flipLever(){
		// The key only acts while the trigger is entered.
		if(isEnabled){
			if(!flipped){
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
