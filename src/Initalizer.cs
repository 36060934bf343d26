/*
 * Loads the saved player state into GameManager at startup and then starts the purchase callbacks.
 * When the havePlayed key is missing, initFile first writes defaults and then calls loadFile, so
 * both paths fill GameManager from PlayerPrefs.
 */
using UnityEngine;

public class Initalizer : MonoBehaviour {

	private GameManager manager = GameManager.Instance;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey("havePlayed")) {
			loadFile ();
		} else {
			initFile ();
		}

		// startUnibill joins its handlers only on the first call, so running this Start again only
		// reloads the values.
		manager.startUnibill ();
	}//end Start

	void loadFile() {
		manager.money = PlayerPrefs.GetInt("money");
		manager.boostCnt = PlayerPrefs.GetInt ("boost");
		manager.healthCnt = PlayerPrefs.GetInt ("health");
		manager.freezeCnt = PlayerPrefs.GetInt ("freeze");
		manager.speed = PlayerPrefs.GetFloat ("speed");
		manager.shoe = PlayerPrefs.GetInt ("shoe");
		manager.cape = PlayerPrefs.GetInt ("cape");
		manager.mustache = PlayerPrefs.GetInt ("mustache");
		manager.rageCnt = PlayerPrefs.GetInt ("rage");
		manager.speedCnt = PlayerPrefs.GetInt ("speedCnt");
		manager.passCnt = PlayerPrefs.GetInt ("pass");
		manager.musicV = PlayerPrefs.GetInt ("music");
		manager.fxV = PlayerPrefs.GetInt ("fx");
		manager.voiceV = PlayerPrefs.GetInt ("voice");
	}

	void initFile() {
		// Writing havePlayed means the next launch takes the loadFile path. New players start with
		// one of each item, speed 3 and all volumes at 1.
		PlayerPrefs.SetInt ("havePlayed", 1);
		PlayerPrefs.SetInt ("money", 0);
		PlayerPrefs.SetInt ("boost", 1);
		PlayerPrefs.SetInt ("health", 1);
		PlayerPrefs.SetInt ("freeze", 1);
		PlayerPrefs.SetInt ("rage", 1);
		PlayerPrefs.SetFloat ("speed", 3.0f);
		PlayerPrefs.SetInt ("pass", 1);
		PlayerPrefs.SetInt ("shoe", 0);
		PlayerPrefs.SetInt ("cape", 0);
		PlayerPrefs.SetInt ("mustache", 0);
		PlayerPrefs.SetInt ("speedCnt", 0);
		PlayerPrefs.SetInt ("music", 1);
		PlayerPrefs.SetInt ("fx", 1);
		PlayerPrefs.SetInt ("voice", 1);
		//save money and stuff to file
		PlayerPrefs.Save ();
		loadFile ();

	}
}//end Initalizer
