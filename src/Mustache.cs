/*
 * Marks the mustache store item as owned from GameManager at Start. Ownership greys the sprite to
 * half brightness at 0.7 alpha and moves the "ownedmus" text to a fixed position.
 */
using UnityEngine;

public class Mustache : MonoBehaviour {
    private GameManager manager = GameManager.Instance;
	public bool owned;
	private SpriteRenderer myRenderer;
	private GameObject ownTxt;
	
	void Start () {
		myRenderer = gameObject.GetComponent<SpriteRenderer>();
		ownTxt = GameObject.Find ("ownedmus");
		activate(manager.getMustache());
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Passing false only records the flag; it does not restore the colour or the text position.
	/// </summary>
	public void activate(bool own){
		owned = own;
		if(own){
			myRenderer.color = new Color(0.5f,0.5f,0.5f,0.7f);
			ownTxt.transform.position = new Vector3(17.1f,-2,0);
		}
	}
}
