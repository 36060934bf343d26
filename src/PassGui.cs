/*
 * Places a GUIText counter next to the world object "passc" and shows the count given to setPass.
 * activate moves the "mouse" object onto "cheese", freezes the CountDown and pauses JoyStickInput.
 */
using UnityEngine;

	 
	 
public class PassGui : MonoBehaviour {
	
    public bool clampToScreen;
    public float clampBorderSize = 0.05f;
    public int passCnt;
	private Camera cam;
    private Transform thisTransform;
    private Transform camTransform;
    /// <summary>
    /// Shifts the anchor 0.4 world units to the right (Vector3.right divided by 2.5).
    /// </summary>
    private Vector3 offset = Vector3.right/2.5f;
    private GameObject pss;
    private JoyStickInput jsi;
    private GameObject cheese;
    private GameObject mouse;
    private CountDown cd;
    
	void Start () {
        pss = GameObject.Find("passc");
	    cd = FindObjectOfType(typeof(CountDown)) as CountDown;
	    cheese = GameObject.Find("cheese");
	    mouse = GameObject.Find("mouse");
		jsi = FindObjectOfType(typeof(JoyStickInput)) as JoyStickInput;
		guiText.fontSize = Screen.height/24;  
		thisTransform = transform;
		cam = Camera.main;
		// A GUIText is positioned in viewport coordinates, so the world point is converted. This
		// happens only at Start, so the text keeps this spot if the camera moves later.
		thisTransform.position = cam.WorldToViewportPoint(pss.transform.position + offset);
	}
	void Update () {
	
	}
	
	public void setPass(int inp){
		passCnt = inp;
		guiText.text = "" + passCnt;  
	}
    
	public void activate(){
		// If either object was not found at Start, activate does nothing.
		if(cheese != null && mouse != null){
            mouse.transform.position = cheese.transform.position;
			cd.freeze(true);
			jsi.OnPauseGame();
		}
	}
}//end class
