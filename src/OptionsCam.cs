/*
 * Runs the options screen, where music, fx and voice each toggle between 0 and 1. Local copies
 * read from GameManager at Start colour each toggle every frame, red when off and white when on. A
 * touch ending on a toggle flips its copy and calls the matching GameManager setter. Escape saves
 * PlayerPrefs and returns to the menu.
 */
using UnityEngine;

public class OptionsCam : MonoBehaviour {
	private GameManager manager;
    private GameObject music;
    private GameObject fx;
    private GameObject voice;
	private int musicOn;
	private int fxOn;
	private int voiceOn;
    
	// Use this for initialization
	void Start () {
		manager = GameManager.Instance;
        music = GameObject.Find("music");
        fx = GameObject.Find("fx");
        voice = GameObject.Find("voice");
		musicOn = manager.musicV;
		fxOn = manager.fxV;
		voiceOn = manager.voiceV;	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
            PlayerPrefs.Save();
			Application.LoadLevel ("menu");
		}
		
		 // Only 0 counts as off; any other value is shown white.
		 if(musicOn == 0 ){
		    music.renderer.material.color = Color.red;
		 }else{
		    music.renderer.material.color = Color.white;
		 }
		 if(fxOn == 0){
		    fx.renderer.material.color = Color.red;
		 }else{
		    fx.renderer.material.color = Color.white;
		 }
		 if(voiceOn == 0){
		    voice.renderer.material.color = Color.red;
		 }else{
		    voice.renderer.material.color = Color.white;
		 }
		 
		
		if (Input.touchCount > 0){
    		for (int i = 0; i < Input.touchCount; i++){
        		Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
        		Vector2 touchPos = new Vector2(wp.x, wp.y);
        		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
        		if (hit.collider != null){
          			if (Input.GetTouch(i).phase == TouchPhase.Ended){
						 if(hit.collider.name == "voice"){
						     // Any value other than 1 becomes 1, so 0 turns to 1 and 1 turns to 0.
						     if(voiceOn == 1){
						         voiceOn = 0;
						         manager.setVoice(0);
						     }else{
						         voiceOn = 1;
						         manager.setVoice(1);
						     }						     						 
						 }
						 if(hit.collider.name == "fx"){
						     if(fxOn == 1){
						         fxOn = 0;
						         manager.setFx(0);
						     }else{
						         fxOn = 1;
						         manager.setFx(1);
						     }						     						 
						 }
						 if(hit.collider.name == "music"){
						     if(musicOn == 1){
						         musicOn = 0;
						         manager.setMusic(0);
						     }else{
						         musicOn = 1;
						         manager.setMusic(1);
						     }
						 }
						 // Opens the page in the system browser; the scene stays loaded.
						 if(hit.collider.name == "facebook"){
						     Application.OpenURL("https://www.facebook.com/norneRaGames");
						 }
  					}
  				}
  			}
 		}
	}//end update
}
