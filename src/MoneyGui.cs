/*
 * Shows the player's money in a GUIText, loaded from GameManager at Start and replaced through
 * setMoney. The font size is one twenty-fourth of the screen height.
 */
using UnityEngine;


public class MoneyGui : MonoBehaviour {
	private GameManager manager = GameManager.Instance;
	
	/// <summary>
	/// Static, so the value is shared by every MoneyGui instance.
	/// </summary>
	public static int money;
	
	// Use this for initialization
	void Start () {
	    money = manager.getMoney();
		guiText.fontSize = Screen.height / 24;
		guiText.text = " " + money; 	
	}
	
	public void setMoney(int mon){
		money = mon;
		guiText.text = " " + money; 
	}
}
