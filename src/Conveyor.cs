/*
 * Pushes every collider touching the belt sideways each frame by speed times dir, so dir 1 moves
 * things along +x and -1 along -x. Trigger enter and exit keep the list, and isEnabled stays true
 * only while the list is non-empty.
 */
using UnityEngine;
using System.Collections;

public class Conveyor : MonoBehaviour {

	private bool isEnabled;
	private ArrayList onBelt = new ArrayList();
	public float speed = 2.0f;
	public int dir = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isEnabled) {
			foreach (Collider2D thing in onBelt) {
				// At the default speed of 2, each object moves 2 units per second along its own x
				// axis.
				thing.transform.Translate(Time.deltaTime * speed * dir, 0, 0);
			} 
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		onBelt.Add(other);
		isEnabled = true;
	}

	void OnTriggerExit2D(Collider2D other) {
		onBelt.Remove(other);
		if(onBelt.Count == 0 ) {
			isEnabled = false;
		}
	}//end OnTriggerExit2D
}
