using UnityEngine;

/// <summary>
/// Lever for a fully rotating wall; tracks its own flipped state.
/// </summary>
public class LeverFullRotate : MonoBehaviour {
	private ActionBtn ab;
	public bool flipped;
	private WallFullRotate mw;
	private bool isEnabled;
    public GameObject go;
	
	// Use this for initialization
	void Start () {
		mw = go.GetComponent<WallFullRotate>();
		GameObject act = GameObject.Find("actionBtn");
		ab = act.GetComponent<ActionBtn>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void flipLever()
	{
		if(isEnabled)
		{
			if(!flipped)
			{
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
