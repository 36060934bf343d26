/*
 * A button that, while enabled, broadcasts flipLever to every active GameObject when pressed, and
 * each frame tints its sprite opaque or 70% translucent according to that state.
 */
using UnityEngine;

public class ActionBtn : MonoBehaviour {

	public bool isEnabled;
	private SpriteRenderer myRenderer;
	public Component comp;
	
	public void enable(bool inTrigger){
		isEnabled = inTrigger;
	}

	public void pressed(){
	
		if(isEnabled){
			Object[] allObjs = GameObject.FindObjectsOfType(typeof(GameObject));
			foreach(GameObject obj in allObjs){
				// DontRequireReceiver lets objects without a flipLever handler ignore the message
				// without an error.
				obj.SendMessage("flipLever", SendMessageOptions.DontRequireReceiver);
			}
		}
	
	}

	void Start(){
		myRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	void Update(){
		if(isEnabled){
				myRenderer.color = Color.white;
			}
		else{
			myRenderer.color = new Color(.99f,.99f,.99f, 0.7f);
		}	
	}
}
