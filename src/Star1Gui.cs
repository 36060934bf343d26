using UnityEngine;

/// <summary>
/// Shows the stars won in stage 1; set from LevelGroupCam's Awake, so it needs nothing from Start.
/// </summary>
public class Star1Gui : MonoBehaviour {

	public void setText(int cnt){
		guiText.text = "" + cnt;
	}
}
