/*
 * Hurts the player while an active electric grid touches them. The first entry calls HealthBar.hit
 * and starts a two-second grace period in which the mouse flashes grey and white. If the player is
 * still inside, Update hits again as soon as that period ends. No hits happen while paused,
 * inactive or while RageGui reports raging. Each second the two spark objects take turns appearing
 * at a random height within 0.9 units of the grid. GridLever switches the grid through isActive.
 */
using UnityEngine;

public class Grid : MonoBehaviour {

	public bool isActive = true;
	private GameManager manager;
	private InjuryAudio ia;
	private RageGui rage;
	
	private bool wait = false;
	private bool inTrig = false;
	private HealthBar hb;
	
	private GameObject elec; private GameObject elec2;
	
	private GameObject mouse;
	private float time;
	private float sparkTime;
	private bool moved = false;
	private bool moved2 = false;
	private bool paused;

	private float myx;
	private float min;
	private float max;

	public void OnPauseGame(){
		paused = true;
		audio.volume = 0;
	}
	
	void OnResumeGame(){
		paused = false;
		// With fxV at 1 this restores the 0.5 volume that Start sets, and with 0 it stays muted.
		audio.volume = .5f * manager.fxV;
	}
	
	// Use this for initialization
	void Start () {
	
		manager = GameManager.Instance;
		
		GameObject IA = GameObject.Find ("injuryAudio");
		ia = IA.GetComponent<InjuryAudio>();


		myx = transform.position.x;
		// For example, a grid at y 2 places sparks between 1.1 and 2.9.
		min = transform.position.y - 0.9f;
		max = transform.position.y + 0.9f;
		
		mouse = GameObject.Find ("mouse");
		elec = GameObject.Find ("elec");
		elec2 = GameObject.Find ("elec2");

		GameObject HB = GameObject.Find ("heart");
		hb = HB.GetComponent<HealthBar>();

		GameObject RAGE = GameObject.Find ("rageGui");
		rage = RAGE.GetComponent<RageGui>();

		if (manager.fxV == 0) {
			audio.volume = 0;
		} else if (manager.fxV == 1) {
			audio.volume = .5f;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		sparkTime += Time.deltaTime;
		if(wait) {
			time += Time.deltaTime;
			
			// Switches colour every half second: time 0.3 gives grey and 0.7 gives white.
			if ((int)(time * 2) % 2 == 0) {
				mouse.renderer.material.color = Color.grey;
			}else{
				mouse.renderer.material.color = Color.white;
			}
			if (time > 2){
				wait = false;
				time = 0;
				mouse.renderer.material.color = Color.white;
			}
			
		}//end if
		if (isActive && !wait && inTrig && !paused && !rage.raging) {
			hb.hit();
			wait = true;
		}
		
		if (isActive) {
			// An even whole second, such as 0.5, shows elec, and an odd one, such as 1.2, shows
			// elec2. The moved flags make each spark take one new random height per appearance.
			if ((int)sparkTime % 2 == 0) {
				if (!moved) {
					moved = true;
					elec.transform.position = new Vector3 (myx, Random.Range (min, max), 0);
					elec.SetActive(true);
				} 
			} else {
				elec.SetActive(false);
				moved = false;
			}
			if ((int)sparkTime % 2 != 0) {
				if (!moved2) {
					moved2 = true;
					elec2.transform.position = new Vector3 (myx, Random.Range (min, max), 0);
					elec2.SetActive(true);
				} 
			} else {
				elec2.SetActive(false);
				moved2 = false;
			}

		} else if (!isActive) {
		   elec.SetActive(false);
			elec2.SetActive(false);
		}
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (!wait && !rage.raging && isActive && !paused) {
			hb.hit();
			inTrig = true;
			wait = true;
			ia.playClip("general");
		}

	}

	/// <summary>
	/// Keeps inTrig set for as long as contact lasts, so Update can hit again after the grace
	/// period.
	/// </summary>
	void OnTriggerStay2D(Collider2D other) {
		inTrig = true;
	}
	
	void OnTriggerExit2D(Collider2D other) {
		inTrig = false;
	}//end OnTriggerExit2D
}
