/*
 * Walks a menu sprite back and forth along y = -2.3, moving 0.04 units per frame and turning
 * around past x 10 or below x -7.5.
 */
using UnityEngine;

public class MenuMouseRun : MonoBehaviour {
	public AudioClip clip2;
	private bool facingRight = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The flip helpers rotate only when the facing actually changes, so staying past a bound
		// for several frames does not spin the sprite.
		if(transform.position.x > 10){
			flipLeft();
			facingRight = false;
		}else if(transform.position.x < -7.5){
			flipRight();
			facingRight = true;
		}
		
		if(facingRight){
			// The step is per frame, not per second; at 60 frames per second it is 2.4 units per
			// second.
			transform.position = new Vector3((transform.position.x + 0.04f),-2.3f,0);
		}else{
			transform.position = new Vector3((transform.position.x - 0.04f),-2.3f,0);
		}
	}
	
	private void flipRight(){
		if(!facingRight){
			transform.Rotate(0,180,0);
		}
	}
	
	private void flipLeft(){
		if(facingRight){
			transform.Rotate(0,180,0);
		}
	}
}
