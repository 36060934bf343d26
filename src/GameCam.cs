/*
 * Follows the mouse object with a damped, clamped camera and handles each touch on the level's
 * buttons. Start finds the HUD components and fills each item counter from GameManager. Update
 * moves the camera, then checks every touch that ends over a named collider. Such a touch pauses
 * or resumes by broadcasting to all GameObjects, reloads a scene, or spends an item. Spending
 * calls the GUI's activate first, then lowers GameManager's count and refreshes the display, so a
 * refused activate leaves the count untouched.
 */
using UnityEngine;

public class GameCam : MonoBehaviour
{
	private GameManager manager = GameManager.Instance;
	
	private InjuryAudio ia;
	private ActionBtn ab;
	private BoostGui bg;
	private HealthGui hg;
	private RageGui rg;
	private FreezeGui fg;
	private HealthBar hb;
	private PassGui pg;
	
	private GameObject pauseWin;
	private GameObject mse;
	public Transform player;
	public int clampPos = 30;
	private Transform thisTransform;
	private Vector2 velocity;
	public float smoothRate = 0.1f;
	
	/// <summary>
	/// DontRequireReceiver lets objects without an OnPauseGame method skip the message without
	/// errors. CountDown and Grid are among those that react.
	/// </summary>
	void sendPause()
	{
		Object[] targets = FindObjectsOfType(typeof(GameObject));
		foreach (GameObject target in targets) {
			target.SendMessage ("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void sendResume()
	{
		Object[] targets = FindObjectsOfType(typeof(GameObject));
		foreach (GameObject target in targets) {
			target.SendMessage ("OnResumeGame", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Start ()
	{
		mse = GameObject.Find ("mouse");
		// Whatever player was set in the inspector is replaced here by the mouse object's
		// transform.
		player = mse.transform;
		thisTransform = transform;
		
		// Seeds the SmoothDamp velocity, which is carried between frames through the ref
		// arguments.
		velocity = new Vector2 (0.5f, 0.5f);
		
		GameObject IA = GameObject.Find ("injuryAudio");
		ia = IA.GetComponent<InjuryAudio>();
		
		GameObject AB = GameObject.Find ("actionBtn");
		ab = AB.GetComponent<ActionBtn>();
		
		pauseWin = GameObject.Find ("pausewindow");
		
		GameObject HB = GameObject.Find ("heart");
		hb = HB.GetComponent<HealthBar>();
		
		GameObject bgui = GameObject.Find ("boostGui");
		bg = bgui.GetComponent<BoostGui>();
		bg.setBoost(manager.getBoostCnt());
		
		GameObject hgui = GameObject.Find ("healthGui");
		hg = hgui.GetComponent<HealthGui>();
		hg.setHealth(manager.getHealthCnt());
		
		GameObject rgui = GameObject.Find ("rageGui");
		rg = rgui.GetComponent<RageGui>();
		rg.setRage(manager.getRageCnt());
		
		GameObject fgui = GameObject.Find ("freezeGui");
		fg = fgui.GetComponent<FreezeGui>();
		fg.setFreeze(manager.getFreezeCnt());

		GameObject pgui = GameObject.Find ("passGui");
		pg = pgui.GetComponent<PassGui>();
		pg.setPass(manager.getPassCnt());

	}//end Start

	void Update ()
	{
		Vector2 position = Vector2.zero;

		//Calculate the camera's position
		position.x = Mathf.SmoothDamp (thisTransform.position.x, player.position.x, ref velocity.x, smoothRate);
		position.y = Mathf.SmoothDamp (thisTransform.position.y, player.position.y, ref velocity.y, smoothRate);
		Vector3 newPosition = new Vector3 (position.x, position.y, transform.position.z);
		
		//Clamp cameras position
		newPosition.y = Mathf.Clamp (newPosition.y, -6.5f, 1);
		newPosition.x = Mathf.Clamp (newPosition.x, -2f, clampPos);
		
		// Slerp clamps t to 1. Once the scene has run for a second, Time.time is 1 or more, so the
		// camera goes straight to the damped position.
		transform.position = Vector3.Slerp (transform.position, newPosition, Time.time);
		
		
		
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				
				Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch (i).position);
				// A zero-length ray returns whatever collider lies under the touch point.
				RaycastHit2D hitInfo = Physics2D.Raycast (wp, Vector2.zero);
				
				if (hitInfo.collider != null) {
					// Acting only on Ended makes each tap fire once, on release.
					if (Input.GetTouch (i).phase == TouchPhase.Ended) {
						if (hitInfo.collider.name == "actionBtn") {
							ab.pressed ();
						}
						if (hitInfo.collider.name == "pauseBtn") {
							sendPause ();
							pauseWin.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, 0.0f);
						}
						if (hitInfo.collider.name == "resumebtn") {
							sendResume ();
							// Parks the pause window at y -18, below the camera's clamped range.
							pauseWin.transform.position = new Vector3 (1.5f, -18.0f, 0.0f);
						}
						if (hitInfo.collider.name == "restartbtn") {
							Application.LoadLevel (MadLevelManager.MadLevel.currentLevelName);
						}
						if (hitInfo.collider.name == "backtomenubtn") {
							// Returns to the stored stage scene, or to groupSelect when none is
							// set.
							if (manager.stage != null) {
								Application.LoadLevel (manager.stage);
							} else {
								Application.LoadLevel ("groupSelect");
							}
						}
						// The name test comes first and && stops early, so activate runs only for
						// the touched button. GameManager.setHealthCnt will not take the count
						// below zero.
						if (hitInfo.collider.name == "healthc" && hg.activate()) {
							manager.setHealthCnt(-1);
							hg.setHealth(manager.getHealthCnt());
							hb.heal ();
						}
						if (hitInfo.collider.name == "boostc" && bg.activate()) {
							manager.setBoostCnt(-1);
							bg.setBoost (manager.getBoostCnt ());
						}
						if (hitInfo.collider.name == "freezec" && fg.activate()) {
							manager.setFreezeCnt(-1);
							fg.setFreeze(manager.getFreezeCnt());
						}
						if (hitInfo.collider.name == "ragec" && rg.activate()) {
							manager.setRageCnt(-1);
							rg.setRage(manager.getRageCnt());
							ia.playClip ("rage");
						}
						// Pass checks its own counter instead of calling activate, and the count
						// is lowered before pg.activate runs.
						if (hitInfo.collider.name == "passc" && pg.passCnt > 0) {
							manager.setPassCnt(-1);
							pg.activate();
							pg.setPass(manager.getPassCnt());
						}
					}
				}
				
			}//end touches
		
		}
	}//end Update
}//end GameCam
