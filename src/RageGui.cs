using UnityEngine;

/// <summary>
/// Rage count beside ragec; a rage lasts five seconds, in which grids and lasers can't hurt and
/// the mouse smashes walls and crates.
/// </summary>
public class RageGui : MonoBehaviour {

	private Camera cam;
	private Transform thisTransform;
	private GameObject mouse;
	public int rageCnt;
	public bool raging;
	private float timer;
	private JoyStickInput jsi;
	Vector3 offset = Vector3.right / 2.5f;
	GameObject rge;

	// Use this for initialization
	void Start () {
		rge = GameObject.Find("ragec");
		mouse = GameObject.Find("mouse");
		this.guiText.fontSize = Screen.height/24;

		jsi = FindObjectOfType(typeof(JoyStickInput)) as JoyStickInput;
		thisTransform = transform;
		cam = Camera.main;
		thisTransform.position = cam.WorldToViewportPoint(rge.transform.position + offset);
	}

	// Update is called once per frame
	void Update () {

		if(raging && timer < 5){
			timer+= Time.deltaTime;
			// Alternates every half second: red for 0 to 0.5 s, white for 0.5 to 1 s.
			if((int)(timer * 2) % 2 == 0){
				mouse.renderer.material.color = Color.red;
			}
			else{
				mouse.renderer.material.color = Color.white;
			}
		}
		else if(raging){
			mouse.renderer.material.color = Color.white;
			raging = false;
			timer = 0;
			jsi.raging = false;
		}

	}

	public void setRage(int inp){

		rageCnt = inp;
		this.guiText.text = "" + rageCnt;
	}

	public bool activate(){

		// One rage at a time, and only with a positive count; the count isn't lowered here.
		if(!raging && rageCnt > 0){
			raging = true;
			jsi.raging = true;
			return true;
		}
		return false;
	}

}
