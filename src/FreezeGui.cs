using UnityEngine;

/// <summary>
/// Shows the freeze item count beside the freezec object and runs a five-second freeze. activate
/// stops the CountDown only when it is not already frozen and the count is above zero. Update then
/// tints the timer text blue until five seconds pass, restores white and lets the countdown run
/// again. The count is static and is set by setFreeze. activate never lowers it; GameCam does that.
/// </summary>
public class FreezeGui : MonoBehaviour
{
	private Vector3 offset = Vector3.right/2.5f;
	public float clampBorderSize = 0.05f;
	public bool clampToScreen;
	
	private Camera cam;
	private Transform thisTransform;
	private Transform camTransform;
	public static int freezeCnt;
	private float timer = 0.0f;
	private bool froze = false;
	private CountDown cd;
	private GameObject timerGo;
	private GameObject frz;
	
	// Use this for initialization
	void Start () {
		frz = GameObject.Find ("freezec");
		guiText.fontSize = Screen.height/24;
		cd = FindObjectOfType(typeof(CountDown)) as CountDown;
		timerGo = GameObject.Find ("timer");
		
		
		thisTransform = transform;
		cam = Camera.main;
		// GUIText is placed in viewport coordinates, so the world position 0.4 units right of the
		// icon is converted once here.
		thisTransform.position = cam.WorldToViewportPoint(frz.transform.position + offset);
	}
	
	void Update () {
		if (froze && timer < 5) {
			timer += Time.deltaTime;
			timerGo.guiText.material.color = Color.blue;
		} else if (froze && timer > 5) {
			froze = false;
			timerGo.guiText.material.color = Color.white;
			timer = 0.0f;
			if(cd != null) {
				cd.freeze(false);
			}
		}
		
	}
	
	public void setFreeze(int inp) {
		freezeCnt = inp;
		guiText.text = "" + freezeCnt;
	}
	
	public bool activate() {
		if (!froze && freezeCnt > 0) {
			froze = true;
			// Returning true tells GameCam to spend one freeze from GameManager.
			cd.freeze(true);
			return true;
		} else {
			return false;
		}
	}
	
}
