/*
 * Runs the main menu. A touch that ends on the "play", "store" or "options" collider plays a
 * button sound and loads the matching scene 0.75 seconds later. Escape saves PlayerPrefs and
 * quits.
 */
using UnityEngine;
using System.Collections;

public class MenuCamera : MonoBehaviour {
    private ButtonNoise btnN;

	// Use this for initialization
	void Start () {
	    GameObject bn = GameObject.Find ("buttonNoise");
        btnN = bn.GetComponent<ButtonNoise>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
            PlayerPrefs.Save();
            Application.Quit();
		}
 		
		if (Input.touchCount > 0){
    		for (int i = 0; i < Input.touchCount; i++){
        		Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
        		Vector2 touchPos = new Vector2(wp.x, wp.y);
        		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
        		if (hit.collider != null){
          			// Only Ended touches act, so each press starts at most one load, when the
          			// finger lifts.
          			if (Input.GetTouch(i).phase == TouchPhase.Ended){
						 if(hit.collider.name == "play"){
						     StartCoroutine( loadAfterNoise("groupSelect") );
						 }
						 if(hit.collider.name == "store"){
                             StartCoroutine( loadAfterNoise("store") );
						 }
						 if(hit.collider.name == "options"){
						     StartCoroutine( loadAfterNoise("options") );
						 }
  					}
  				}
  			}
 		}
	}//end update

    /// <summary>
    /// Starts the button sound, then waits 0.75 seconds before changing the scene, so the sound
    /// starts before the scene changes.
    /// </summary>
    IEnumerator loadAfterNoise(string level){
        btnN.playClip();
        yield return new WaitForSeconds(.75f);
        Application.LoadLevel(level);
    }
}//end clasas
