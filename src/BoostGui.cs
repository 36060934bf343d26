/*
 * Shows the boost count as GUI text beside the boostc object and runs a five-second boost.
 * activate adds 5 through JoyStickInput.setBoost, Update then flashes the mouse magenta and white,
 * and afterwards it subtracts 5 and restores white.
 */
using UnityEngine;

public class BoostGui : MonoBehaviour {

	public bool clampToScreen;
	private Camera cam;
	public float clampBorderSize = 0.05f;
	private Transform thisTransform; 	// This game object's Transform
	private Transform camTransform; 	// Camera's transform
	private GameObject mouse;
	public int boostCnt;
	private float timer;
	private bool boosting;
	private JoyStickInput jsi;
	Vector3 offset = Vector3.right / 2.5f;
	GameObject bst;

	// Use this for initialization
	void Start () { 
		bst = GameObject.Find("boostc");
		mouse = GameObject.Find("mouse");
		// The font scales with screen height, so a 720-pixel screen gives size 30.
		this.guiText.fontSize = Screen.height/24;

		boosting = false;
		jsi = FindObjectOfType(typeof(JoyStickInput)) as JoyStickInput;
		thisTransform = transform;
		cam = Camera.main;
		// GUIText positions are in viewport space, so the world point 0.4 units to the right of
		// boostc is converted.
		thisTransform.position = cam.WorldToViewportPoint(bst.transform.position + offset);
	}

	// Update is called once per frame
	void Update () {
		
		if(boosting && timer < 5){
			timer+= Time.deltaTime;
			// The colour switches every half second: at a timer of 0.3 this gives 0 and magenta,
			// and at 0.7 it gives 1 and white.
			if((int)(timer * 2) % 2 == 0){
				mouse.renderer.material.color = Color.magenta; 
			}
			else{
				mouse.renderer.material.color = Color.white; 
			}
		}
		else if(boosting && timer > 5){
			mouse.renderer.material.color = Color.white; 
			boosting = false;
			timer = 0;
			jsi.setBoost(-5);
		}
		
	}

	public void setBoost(int inp){

		boostCnt = inp;
		this.guiText.text = "" + boostCnt;
	}
	public bool activate(){
		
		if(!boosting && boostCnt > 0){
			boosting = true;
			jsi.setBoost(5);
			return true;
		}
		return false;
	}

}
