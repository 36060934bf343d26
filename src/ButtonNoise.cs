/*
 * Plays one of three click clips at random on request, at 0.75 volume or muted, depending on the
 * manager's fxV read at start.
 */
using UnityEngine;

public class ButtonNoise : MonoBehaviour {
	
	private GameManager manager;
	
	public AudioClip clip1;
	public AudioClip clip2;
	public AudioClip clip3;

	void Start(){
	manager = GameManager.Instance;
	
	if(manager.fxV == 0){
		audio.volume = 0;
	}
	else if(manager.fxV == 1){
		audio.volume = 0.75f;
	}
	
	}
	
	public void playClip(){
		float ran = Random.Range (1,4);

		if(ran == 1){
			audio.clip = clip1;
		}
		if(ran == 2){
			audio.clip = clip2;
		}
		if(ran == 3){
			audio.clip = clip3;
		}
		audio.Play();
	}
}
