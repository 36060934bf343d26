using UnityEngine;

/// <summary>
/// Wall that LeverFullRotate sets spinning about z at speed degrees a second, and stops where it is.
/// </summary>
public class WallFullRotate : MonoBehaviour {

	public float speed = 90.0f;
	private bool spinning;

	void Update () {
		if(spinning){
			transform.Rotate(0, 0, speed * Time.deltaTime);
		}
	}

	public void moveWall(bool spin){
		spinning = spin;
	}
}
