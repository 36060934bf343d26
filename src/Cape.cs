/*
 * Sets the cape's ownership from GameManager.getCape at start. When owned, the sprite is dimmed
 * and the ownedcape text is moved to (24.5, -2, 0).
 */
using UnityEngine;

public class Cape : MonoBehaviour {

	public bool owned;
	private SpriteRenderer myRenderer;
	private GameObject ownTxt;
	GameManager manager = GameManager.Instance;	


	void Start () {
		myRenderer = gameObject.GetComponent<SpriteRenderer>();
		ownTxt = GameObject.Find("ownedcape");
		activate(manager.getCape());

	}
	
	void Update () {
	
	}

	public void activate(bool own){
		owned = own;
		if(own){
			myRenderer.color = new Color(.5f,.5f,.5f, .7f);
			ownTxt.transform.position = new Vector3(24.5f, -2, 0);
		}
	}
}
