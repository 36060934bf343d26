/*
 * A laser beam like Laser, but with the opposite phase: it is shown and harmful during even
 * seconds and hidden during odd ones, with its sound started while hidden. A hit on the object
 * named "mouse" calls HealthBar.hit, plays a laser line through InjuryAudio and starts a flashing
 * grace period of just over three seconds. No damage happens while RageGui.raging is set.
 */
using UnityEngine;

public class Laser2 : MonoBehaviour {
	
	private InjuryAudio ia;
    private GameManager manager;
	private HealthBar hb;
	private bool wait;
    private bool inTrig;
	private float time;
    private GameObject mouse;
    private float activeTime = 0.0f;
    private RageGui rage;
    private string objectInTrig;
    private bool canHurt = true;
    
	// Use this for initialization
	void Start () {
         GameObject injAud = GameObject.Find ("injuryAudio");
        ia = injAud.GetComponent<InjuryAudio>();
		manager = GameManager.Instance;
        mouse = GameObject.Find("mouse");
		GameObject heart = GameObject.Find("heart");
		hb = heart.GetComponent<HealthBar>();
        GameObject rg = GameObject.Find("rageGui");
        rage = rg.GetComponent<RageGui>();
        if (manager.fxV == 0){
            audio.volume = 0;
        }else if (manager.fxV == 1){
            audio.volume = .5f;
        }
	}
	
	
    public void OnPauseGame(){
	audio.volume = 0;
    }
    
    void OnResumeGame(){
	audio.volume = 0.5f * manager.fxV;
    }

	
	// Update is called once per frame
	void Update () {
        activeTime += Time.deltaTime;
        
        // Example: activeTime 0.5 truncates to 0, so the beam is on; at 1.5 it truncates to 1, so
        // the beam is off and the sound is started if it is not already playing.
        if((int)(activeTime)%2 == 0){
            gameObject.renderer.enabled = true;
            canHurt = true;
        }else{
            if(!audio.isPlaying) audio.Play();
            gameObject.renderer.enabled = false;
            canHurt = false; 
        }
		
		if(wait){
			time += Time.deltaTime;
			if(((int)(time*2)%2) == 0){
		    	mouse.renderer.material.color = Color.grey;
			}else{
				mouse.renderer.material.color = Color.white;
			}
			
			// The grace period ends once time passes 3 seconds, and the mouse colour is reset to
			// white so it does not stay grey.
			if(time > 3){
				wait = false;
				time = 0;
				mouse.renderer.material.color = Color.white;
			}
		}
        
        // Hits a mouse still reported inside the trigger once the beam is on and the grace period
        // is over. inTrig is cleared so a later stay callback is needed before the next hit.
        if(objectInTrig == "mouse" && !wait && inTrig && canHurt && !rage.raging){
           hb.hit();
           wait = true;
           inTrig = false;
		   ia.playClip("laser");
        }   
	}
	
	void OnTriggerEnter2D(Collider2D other) {
       if(other.gameObject.name == "mouse" && canHurt && !wait && !rage.raging){
	       hb.hit();
		   wait = true;
		   ia.playClip("laser");
	   }
       if(other.gameObject.name == "mouse"){ 
            objectInTrig = "mouse"; 
       }else{
            objectInTrig = null;
       }
	}
    
    void OnTriggerStay2D(Collider2D other) {
        if(other.gameObject.name == "mouse") inTrig = true;
    }

    /// <summary>
    /// Any collider leaving clears inTrig, not only the mouse.
    /// </summary>
    void OnTriggerExit2D(Collider2D other) {
        inTrig = false;
    }
}
