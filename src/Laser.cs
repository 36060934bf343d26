/*
 * A laser beam that hides for one second and shows for the next, and hurts the object named
 * "mouse" only while it is shown. A hit calls HealthBar.hit and plays a laser line through
 * InjuryAudio. It also starts a grace period of just over three seconds, during which the mouse
 * flashes grey and white and cannot be hit again. No damage happens while RageGui.raging is set.
 */
using UnityEngine;

public class Laser : MonoBehaviour {
	
	private GameManager manager;
    private InjuryAudio ia;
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
        
        // Seconds 0-1 off, 1-2 on, 2-3 off, and so on; the sound plays while it is off.
        if((int)(activeTime)%2 == 0){
            if(!audio.isPlaying) audio.Play();
            gameObject.renderer.enabled = false;
            canHurt = false;
        }else{
            gameObject.renderer.enabled = true;
            canHurt = true; 
        }
		
		if(wait){
			time += Time.deltaTime;
			// Truncating time*2 changes value every half second, so the mouse is grey for 0 to 0.5
			// s, white for 0.5 to 1 s, and so on.
			if(((int)(time*2)%2) == 0){
		    	mouse.renderer.material.color = Color.grey;
			}else{
				mouse.renderer.material.color = Color.white;
			}
			
			if(time > 3){
				wait = false;
				time = 0;
				mouse.renderer.material.color = Color.white;
			}
		}
        
        // Hits a mouse that stayed inside the trigger while the beam was off or the grace period
        // ran. Clearing inTrig means OnTriggerStay2D must report the mouse again before another
        // hit.
        if(objectInTrig == "mouse" && !wait && inTrig && canHurt && !rage.raging){
           hb.hit();
           wait = true;
           inTrig = false;
		   ia.playClip("laser");
        }   
	}
	
	/// <summary>
	/// Entering hurts at once only when the beam is on. objectInTrig records whether the last
	/// collider to enter was the mouse, and any other collider clears it.
	/// </summary>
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

    void OnTriggerExit2D(Collider2D other) {
        inTrig = false;
    }
}
