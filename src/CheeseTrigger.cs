/*
 * Ends a level when something enters this trigger. It stops the countdown and joystick input, then
 * turns the time left into a score of one to three stars. It saves the stars and top score to the
 * level profile when they beat the stored score, and reports the outcome to GameManager. Finally
 * it plays a random voice clip and loads the result scene once the clip ends. The ended flag makes
 * the sequence run once, however many colliders touch the trigger.
 */
using UnityEngine;
using System.Collections;

public class CheeseTrigger : MonoBehaviour {

	private GameManager manager = GameManager.Instance;
	private CountDown cd;
	private float timeLeft;
	private int newScore;
	private int oldScore;
	public bool bonus;
	private bool ended;
	private JoyStickInput jsi;

	public AudioClip clip1;
	public AudioClip clip2;
	public AudioClip clip3;
	public AudioClip clip4;

	// Use this for initialization
	void Start () {
		jsi = FindObjectOfType(typeof(JoyStickInput)) as JoyStickInput;
		cd = FindObjectOfType(typeof(CountDown)) as CountDown;
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		// Later contacts are ignored so the score is not counted and saved twice.
		if (ended) return;
		ended = true;
		cd.OnPauseGame ();
		jsi.OnPauseGame ();
		// calcNewScore must run before calcHighScore, because calcHighScore reads the newScore it
		// sets.
		calcNewScore ();
		calcHighScore ();
		playClip ();



	}
	
	void OnTriggerExit2D(Collider2D other) {

	}//end OnTriggerExit2D


	void calcNewScore(){
		timeLeft = cd.getTime ();
		// The later checks overwrite the earlier ones: 25 seconds gives 3, 12 gives 2 and 5 gives
		// 1. Zero or less leaves newScore at its default of 0.
		if (timeLeft > 0) {
			newScore = 1;
			
		}
		if (timeLeft >= 10) {
			newScore = 2;
		}
		
		if (timeLeft >= 20) {
			newScore = 3;
		}
	}

	void calcHighScore(){
		// Any stored value that is not above zero is treated as 0.
		if (MadLevelManager.MadLevelProfile.GetLevelInteger(MadLevelManager.MadLevel.currentLevelName, "top score") > 0) {
			oldScore = MadLevelManager.MadLevelProfile.GetLevelInteger(MadLevelManager.MadLevel.currentLevelName, "top score");
			
		} else oldScore = 0;
		// Only a strictly better score rewrites the stars. For example, an old 2 and a new 2 saves
		// nothing and reports false.
		if (newScore > oldScore) {
			if (newScore == 1) {
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", false); 
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_3", false); 
			}
			else if (newScore == 2) {
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true); 
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_3", false); 
			}
			else if (newScore == 3) {
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true); 
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_3", true); 
			}
			
			MadLevelManager.MadLevelProfile.SetLevelInteger(MadLevelManager.MadLevel.currentLevelName, "top score", newScore); 		
			
			manager.levelOutcome(oldScore, newScore, true);
		} else {
			manager.levelOutcome(oldScore, newScore, false);
		}
		// Any non-zero score marks the level completed, even when it is not a new best.
		if(newScore > 0)
			MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);

		
	}

	IEnumerator loadResult( float waiting) {
		yield return new WaitForSeconds(waiting);

		Application.LoadLevel ("win_lose");
	}

	void playClip(){
		// A voiceV other than 0 or 1 leaves the current volume unchanged.
		if (manager.voiceV == 0) {
			audio.volume = 0;
		} else if (manager.voiceV == 1) {
			audio.volume = 1.0f;
		}
		if (!manager.isTalking) {

			// With int arguments Random.Range returns 1 to 7. Picks 5 to 7 clear the clip, so
			// about 3 in 7 finishes are silent.
			float pick = Random.Range (1, 8);
			if (pick == 1) {
				audio.clip = clip1;
			} else if (pick == 2) {
				audio.clip = clip2;
			} else if (pick == 3) {
				audio.clip = clip3;
			}  else if (pick == 4) {
				audio.clip = clip4;
			}  else if (pick > 4) {
				audio.clip = null;
			}
			audio.Play ();
		}
		// While isTalking is set, the clip is not replaced, so the clip already assigned sets the
		// delay. With no clip, the result scene loads after 1 second.
		if(audio.clip != null) {
			StartCoroutine (loadResult (audio.clip.length));
		} else {
			StartCoroutine (loadResult (1));
		}
	}
}
