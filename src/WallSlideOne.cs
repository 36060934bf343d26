using UnityEngine;

/// <summary>
/// Wall that Lever1 slides out by offset from where it started, and back home.
/// </summary>
public class WallSlideOne : MonoBehaviour {

	public bool flip;
	public Vector3 offset = new Vector3(0, 2, 0);
	public float speed = 2.0f;
	private Vector3 home;
	private Vector3 target;

	void Start () {
		home = transform.position;
		target = home;
	}

	void Update () {
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
	}

	public void moveWall(bool slideOut){
		flip = slideOut;
		if(slideOut){
			target = home + offset;
		}else{
			target = home;
		}
	}
}
