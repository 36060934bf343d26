/*
 * Music volume is 0.35 times the manager's musicV at start and on resume, and zero while paused.
 */
using UnityEngine;

public class BgMusic : MonoBehaviour {
	
	private GameManager manager; 
	protected bool paused;

	public void OnPauseGame(){
			audio.volume = 0;
    }

    void OnResumeGame(){
		audio.volume = 0.35f * manager.musicV;
    }

	void Start () {
		manager = GameManager.Instance;
		if(manager.musicV == 0){
			audio.volume = 0;	
		}

		else if(manager.musicV == 1){
			audio.volume = 0.35f;
		}
	}

}
