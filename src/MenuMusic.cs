/*
 * Sets the menu music volume from manager.musicV: full for 1, silent for 0, and unchanged for any
 * other value.
 */
using UnityEngine;

public class MenuMusic : MonoBehaviour {
	private GameManager manager;
	// Use this for initialization
	void Start () {
		manager = GameManager.Instance;
        if (manager.musicV == 0){
            audio.volume = 0;
        }else if (manager.musicV == 1){
            audio.volume = 1;
        }
	}
	
}
