/*
 * Shows the health item count beside the healthc object and decides whether an item may be used.
 * activate agrees only when the count is above zero and the HealthBar is below its full 4 points.
 * It does not change the count; GameCam lowers it and then calls heal.
 */
using UnityEngine;

public class HealthGui : MonoBehaviour
{
	private Vector3 offset = Vector3.right/2.5f;
	public float clampBorderSize = 0.05f;
	public bool clampToScreen;
	
	private Camera cam;
	private Transform thisTransform;
	private Transform camTransform;
	public static int health;
	private GameObject hth;
	private HealthBar hb;
	
	// Use this for initialization
	void Start () {
		hth = GameObject.Find ("healthc");
		guiText.fontSize = Screen.height/24;
		GameObject HB = GameObject.Find ("heart");
		// Allows scenes that have no heart object.
		if (HB != null) {
			hb = HB.GetComponent<HealthBar>();
		}
		thisTransform = transform;
		cam = Camera.main;
		thisTransform.position = cam.WorldToViewportPoint(hth.transform.position + offset);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void setHealth(int inp) {
		health = inp;
		guiText.text = "" + health;
	}
	
	public bool activate() {
		if (health > 0) {
			if (hb.health < 4) {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
	
}
