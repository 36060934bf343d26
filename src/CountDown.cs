/*
 * Runs the level timer. Each physics step subtracts the elapsed time and shows the whole seconds
 * left. Once the time falls to 0.1 or less, it ends the level with a score of 0 and loads the
 * result scene. Pausing, broadcast as OnPauseGame and OnResumeGame, and freezing, set through
 * freeze, each stop the count on their own.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {
	
	protected bool paused;
	private bool froze;

	private float speed;
	public float timeLeft = 90.0f;
	private GameManager manager = GameManager.Instance;
	
	public void OnPauseGame(){
		paused = true;
	}
	
	void OnResumeGame(){
		paused = false;
	}

	public void freeze(bool isFroze){
		froze = isFroze;
	}
	
	// Use this for initialization
	void Start () {
		guiText.fontSize = Screen.height/18;
	}
	
	void FixedUpdate () {
		if (!paused && !froze) {
			timeLeft -= Time.deltaTime;
			if (timeLeft > .1f) {
				guiText.text = "" + (int)timeLeft;
				if (timeLeft < 20) {
					// Under 20 seconds the text blinks once per second, for example white at 19
					// and red at 18.
					if( (int)timeLeft % 2 == 0) {
						guiText.material.color = Color.red;
					} else {
						guiText.material.color = Color.white;
					}
				}
			} else {
				ranOutofTime();
			}
		}
	}
	
	public float getTime() {
		return timeLeft;
	}
	
	void ranOutofTime() {
		manager.levelOutcome (MadLevelManager.MadLevelProfile.GetLevelInteger(MadLevelManager.MadLevel.currentLevelName, "top score"), 0, false);
		Application.LoadLevel ("win_lose");
	}

}
