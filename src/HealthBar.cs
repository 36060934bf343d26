/*
 * Tracks four hit points shown by the heart4, heart3 and heart2 icons. hit removes one point and
 * hides the icons above the health left, and heal restores all four.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {

	public int health = 4;
	private GameManager manager = GameManager.Instance;
	private GameObject go4; private GameObject go3; private GameObject go2;

	// Use this for initialization
	void Start () {
		go4 = GameObject.Find("heart4");
		go3 = GameObject.Find("heart3");
		go2 = GameObject.Find("heart2");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void hit() {
		health -= 1;
		// At zero health the level is reported with score 0 and the stored top score kept, then
		// the result scene loads. The switch has no case for 0.
		if (health <= 0) {
			manager.levelOutcome(MadLevelManager.MadLevelProfile.GetLevelInteger(MadLevelManager.MadLevel.currentLevelName, "top score"), 0, false);
			Application.LoadLevel("win_lose");
		}
		// Each case hides every icon above the health left: from 4, one hit hides heart4 and a
		// second also hides heart3.
		switch (health) {
			case 3:
				go4.SetActive(false);
				break;
			case 2:
				go4.SetActive(false);
				go3.SetActive(false);
				break;
			case 1:
				go4.SetActive(false);
				go3.SetActive(false);
				go2.SetActive(false);
				break;

		}
	}

	public void heal() {
		health = 4;
		go4.SetActive(true);
		go3.SetActive(true);
		go2.SetActive(true);
	}
}
