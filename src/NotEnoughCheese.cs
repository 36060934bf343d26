/*
 * Shows a message in red or green for four seconds, then hides it. Any other colour name keeps the
 * previous colour.
 */
using UnityEngine;

public class NotEnoughCheese : MonoBehaviour {

	private float time;
	private bool displaying;
	
    void Start() {
		guiText.fontSize = Screen.height/14;
		guiText.enabled = false;
    }
    
    void Update() {
		if(displaying && time < 4.0f){
			time += Time.deltaTime;
		}
		
		if(displaying && time >= 4.0f){
			displaying = false;
			guiText.enabled = false;
			time = 0.0f;
		}
    }
    
    /// <summary>
    /// time is not reset here, so a new message shown while one is visible hides when the earlier
    /// four seconds run out.
    /// </summary>
    public void display(string reason, string color) {
		if(color == "red"){
			guiText.material.color = Color.red;
		}else if(color == "green"){      
			guiText.material.color = Color.green;
		}
		guiText.text = reason;
		guiText.enabled = true;
		displaying = true;
    }
}
