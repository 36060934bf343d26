/*
 * Plays one of four voice clips when an object named mouse enters the trigger, with no repeats
 * until all four have played. Playing sets the shared GameManager isTalking flag, which blocks any
 * new clip here until it is cleared ten seconds later. Volume follows the manager's voiceV and
 * drops to zero while paused.
 */
using UnityEngine;
using System.Collections;

public class AudioBox1 : MonoBehaviour {
	
	private GameManager manager;
		
		
	public AudioClip clip1;
	public AudioClip clip2;
	public AudioClip clip3;
	public AudioClip clip4;
	private float time;
	private bool playing;
	ArrayList played = new ArrayList ();

	void Start(){
		manager = GameManager.Instance;
		
		if(manager.voiceV == 0){
			audio.volume = 0;
		}
		else if(manager.voiceV == 1){
			audio.volume = 1f;
		}
	}
	
	public void OnPauseGame(){
		audio.volume = 0;
    }

    void OnResumeGame(){
		audio.volume = manager.voiceV;
    }

	void Update(){
		
		if(playing && time < 10){
			time += Time.deltaTime;
		}
		if(playing && time >= 10){
			playing = false;
			manager.isTalking = false;
			time = 0;
		}
}

	void OnTriggerEnter2D(Collider2D other){

			if (other.gameObject.name == "mouse") {
				playClip();
			}
	}

	void playClip(){

		if(!playing && !manager.isTalking){
			// The integer overload excludes its upper bound, so this yields 1 to 4.
			float ran = Random.Range(1,5);

			bool check = played.Contains(ran);

			if(!check){

				if(ran == 1){
					audio.clip = clip1;
				}
				if(ran == 2){
					audio.clip = clip2;
				}
				if(ran == 3){
					audio.clip = clip3;
				}
				if(ran == 4){
					audio.clip = clip4;
				}

				played.Add(ran);

				playing = true;
				manager.isTalking = true;
				audio.Play();

				// Clearing at four entries means the list holds at most three numbers whenever
				// playClip starts, so some unplayed number is always left.
				if(played.Count == 4){
					played.Clear();
				}			

			}
			else if(check){
				
				// Rolls again until it hits a number not yet in the played list.
				playClip();

			}
			
		}
	}
}
