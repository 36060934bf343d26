/*
 * Walks a menu robot back and forth along y = -2.5, 0.04 units per frame. It turns left past x 10
 * and right below x -7.5.
 */
using UnityEngine;

public class MenuRoboRun : MonoBehaviour {
    private bool facingRight = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // flipLeft and flipRight check facingRight before it is updated, so the 180 degree
	    // rotation happens once per turn and not on every frame beyond the bound.
	    if(transform.position.x > 10){
            flipLeft();
            facingRight = false;
        }else if(transform.position.x < -7.5){
            flipRight();
            facingRight = true;
        }
        
        if(facingRight){
            transform.position = new Vector3((transform.position.x + 0.04f),-2.5f,0);
        }else{
            transform.position = new Vector3((transform.position.x - 0.04f),-2.5f,0);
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
