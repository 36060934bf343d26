using UnityEngine;

/// <summary>
/// Wall that Lever2 turns by angle degrees about z, and back.
/// </summary>
public class WallRotate : MonoBehaviour {

	public float angle = 90.0f;
	private Quaternion home;

	void Start () {
		home = transform.rotation;
	}

	public void moveWall(bool turn){
		if(turn){
			transform.rotation = home * Quaternion.Euler(0, 0, angle);
		}else{
			transform.rotation = home;
		}
	}
}
