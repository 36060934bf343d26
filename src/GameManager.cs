using UnityEngine;

/// <summary>
/// Single shared holder of player state, kept in memory and written through to PlayerPrefs on every
/// change.
/// </summary>
public sealed class GameManager
{
	private static readonly GameManager instance = new GameManager ();
	private static MoneyGui moneyGui;
	private bool unibillStarted;
	
	public bool isTalking;
	public int  money;
	public float count;
	public float speed = 3.0f;
	public int boostCnt;
	public int healthCnt;
	public int rageCnt;
	public int freezeCnt;
	public int mustache;
	public int shoe;
	public int cape;
	public int speedCnt;
	public int passCnt;
	public int musicV;
	public int fxV;
	public int voiceV;
	public int oldScore;
	public int newScore;
	public bool newHigh;
	public string stage;
	public string purchase;
	public string color;
	
	
	private GameManager () {
	}

	/// <summary>
	/// An empty static constructor stops the type being marked beforefieldinit, so instance is
	/// created on first use of the class.
	/// </summary>
	static GameManager () {
	}//end static GameManager

	//Function to set music volume
	public void setMusic(int mus) {
		musicV = mus;
		PlayerPrefs.SetInt ("music", mus);
	}

	//Function to set fx volume
	public void setFx(int fxx) {
		fxV = fxx;
		PlayerPrefs.SetInt ("fx", fxx);
	}

	//Function to set character voice volume
	public void setVoice(int voi) {
		voiceV = voi;
		PlayerPrefs.SetInt ("voice", voi);
	}
	
	//Function to set speed count and save to file.
	public void setSpeedCnt(int inp){
		// The set methods add a delta to the count rather than assigning a value.
		speedCnt += inp;
		PlayerPrefs.SetInt ("speedCnt", speedCnt);
	}
	
	//Function to get speed count
	public int getSpeedCnt() {
		return speedCnt;
	}
	
	//Function to set pass count and save to file.
	public void setPassCnt(int inp){
		passCnt += inp;
		PlayerPrefs.SetInt ("pass", passCnt);
	}
	
	//Function to get pass count
	public int getPassCnt() {
		return passCnt;
	}
	
	//Function to set boost count and save to file.
	public void setBoostCnt(int input) {
		boostCnt += input;
		PlayerPrefs.SetInt ("boost", boostCnt);
	}
	
	//Function to get boost count
	public int getBoostCnt() {
		return boostCnt;
	}
	
	//Function to set Health count and save to file.
	public void setHealthCnt(int input) {
		// A spend that would drop the count below zero is ignored, but the current value is still
		// saved.
		if (input < 0) {
			if((healthCnt + input) >= 0) {
				healthCnt += input;
			}
		} else if (input >= 0) {
			healthCnt += input;
		}
		PlayerPrefs.SetInt ("health", healthCnt);
	}
	
	//Function to get Health count
	public int getHealthCnt() {
		return healthCnt;
	}
	
	//Function to set Rage count and save to file.
	public void setRageCnt(int input) {
		rageCnt += input;
		PlayerPrefs.SetInt ("rage", rageCnt);
	}
	
	//Function to get Rage count
	public int getRageCnt() {
		return rageCnt;
	}
	
	//Function to set Freeze count and save to file.
	public void setFreezeCnt(int input) {
		freezeCnt += input;
		PlayerPrefs.SetInt ("freeze", freezeCnt);
	}
	
	//Function to get Freeze count
	public int getFreezeCnt() {
		return freezeCnt;
	}

	//Function to set speed and save to file.
	public void setSpeed(float input){
		// Speed is capped at 10; a rise beyond it is ignored whole rather than clamped.
		if (speed + input <= 10) {
			speed += input;
			PlayerPrefs.SetFloat ("speed", speed);
		}
	}
	
	//Function to get speed
	public float getSpeed(){
		return speed;
	}

	//Function to set shoe to owned and save to file
	public void setShoe(int input){
		shoe = input;
		PlayerPrefs.SetInt ("shoe", shoe);
	}
	
	//Function to get shoe
	public bool getShoe(){
		// Owned items are saved as integers; only the value 1 counts as owned.
		if (shoe == 1) {
			return true;
		} else {
			return false;
		}
	}

	//Function to set mustache to owned and save to file
	public void setMustache(int input){
		mustache = input;
		PlayerPrefs.SetInt ("mustache", mustache);
	}
	
	//Function to get mustache
	public bool  getMustache(){
		if (mustache == 1) {
			return true;
		} else {
			return false;
		}
	}

	//Function to set cape to owned and save to file
	public void setCape(int input){
		cape = input;
		PlayerPrefs.SetInt ("cape", cape);
	}

	//Function to get cape
	public bool getCape(){
		if (cape == 1) {
			return true;
		} else {
			return false;
		}
	}

	//Function to set money count and save to file.
	public void setMoney(int mon) {
		// Same floor as health: a spend larger than the balance leaves money as it is.
		if (mon < 0) {
			if((money + mon) >= 0) {
				money += mon;
			}
		} else if (mon >= 0) {
			money += mon;
		}
		PlayerPrefs.SetInt ("money", money);
	}
	
	//Function to get money count
	public int getMoney() {
		return money;
	}


	//Function to grab GameManager instance
	public static GameManager Instance {
		get {
			return instance;
		}
	}//end

	public void initalize() {
	}//end
	
	public void levelOutcome(int old, int newS, bool high) {
		oldScore = old;
		newScore = newS;
		newHigh = high;
	}
	
	// Startup code
	public void startUnibill() {
		// The first scene starts again on every return to the menu; the handlers are joined once.
		if (unibillStarted) return;
		unibillStarted = true;
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		Unibiller.onPurchaseCancelled += onCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseCompleteEvent += onPurchased;
		
		Unibiller.onDownloadProgressedEvent += (PurchasableItem item, int progress) => {
			Debug.Log(item.name + " " + progress);
		};
		Unibiller.onDownloadFailedEvent += (arg1, arg2) => 
			Debug.LogError(arg2);
		
		
		
		Unibiller.Initialise();
	}
	
	private void onBillerReady(UnibillState state)
	{
		
	}
	
	//Unibill callbacks
	
	//on Transactions Restored
	private void onTransactionsRestored(bool success)
	{
		
	}
	
	//on Purchase Complete
	private void onPurchased(PurchaseEvent e)
	{
		// Product ids map to fixed cheese amounts; an unknown id adds nothing yet still reports
		// success.
		if (e.PurchasedItem.Id == "com.examplestudio.mazemaniac.25cheese")
		{
			setMoney (25);
		} else if (e.PurchasedItem.Id == "com.examplestudio.mazemaniac.55cheese")
		{
			setMoney (55);
		}else if (e.PurchasedItem.Id == "com.examplestudio.mazemaniac.145cheese")
		{
			setMoney (145);
		}else if (e.PurchasedItem.Id == "com.examplestudio.mazemaniac.325cheese")
		{
			setMoney (325);
		}
		moneyGui = Object.FindObjectOfType(typeof(MoneyGui)) as MoneyGui;
		if (moneyGui != null) {
			moneyGui.setMoney (money);
		}
		setNecTxt ("Purchase Success", "green");
	}//end onPurchased
	
	/// <summary>
	/// Needs an object named notEnoughTxt in the current scene; the component may be missing, and
	/// then no message is shown.
	/// </summary>
	private void setNecTxt(string msg, string col){
		NotEnoughCheese nec;
		GameObject go = GameObject.Find ("notEnoughTxt");
		nec = go.GetComponent<NotEnoughCheese>();
		if (nec != null) {
			nec.display (msg, col);
		}
	}
	
	private void onCancelled(PurchasableItem item)
	{
		setNecTxt ("Purchase cancelled", "red");
	}

	private void onFailed(PurchasableItem item)
	{
		setNecTxt ("Purchase failed", "red");
	}
}
