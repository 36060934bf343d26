/*
 * Drives the stage group select screen. Awake counts the stars earned in each of three level
 * groups from MadLevelProfile, passes the total to the stage 2 and stage 3 lock objects, and
 * writes each count to its GUI text. Update turns touches that end on a named collider into scene
 * loads, and the chosen stage name is stored in GameManager.stage. Stage 2 needs 50 total stars
 * and stage 3 needs 100. Escape returns to the menu.
 */
using UnityEngine;
using MadLevelManager;

public class LevelGroupCam : MonoBehaviour {
	/// <summary>
	/// The field initializer reads GameManager.Instance when the component is constructed, earlier
	/// than Awake.
	/// </summary>
	private GameManager manager = GameManager.Instance;
    private Star1Gui star1;
    private Star2Gui star2;
    private Star3Gui star3;
    private StarTotalGui starTotal;
    private Stage2Lock s2L;
    private Stage3Lock s3L;
    private int stage1Cnt;
    private int stage2Cnt;
    private int stage3Cnt;
    private int stageTCnt;
	
	// Use this for initialization
	void Awake () {
        // Example: 10 levels in stage1 with all three stars each give 30; with 25 in stage2 and 0
        // in stage3, the total of 55 opens stage 2 but not stage 3.
        stage1Cnt = CountAcquiredStars ("stage1");
        stage2Cnt = CountAcquiredStars ("stage2");
        stage3Cnt = CountAcquiredStars ("stage3");
        stageTCnt = stage1Cnt + stage2Cnt + stage3Cnt;
        
        GameObject stage2G = GameObject.Find("stage2");
        s2L = stage2G.GetComponent<Stage2Lock>();
        s2L.setCount(stageTCnt);
        GameObject stage3G = GameObject.Find("stage3");
        s3L = stage3G.GetComponent<Stage3Lock>();
        s3L.setCount(stageTCnt);
        
        GameObject star1G = GameObject.Find("star1Gui");
        star1 = star1G.GetComponent<Star1Gui>();
        star1.setText(stage1Cnt);
        GameObject star2G = GameObject.Find("star2Gui");
        star2 = star2G.GetComponent<Star2Gui>();
        star2.setText(stage2Cnt);
        GameObject star3G = GameObject.Find("star3Gui");
        star3 = star3G.GetComponent<Star3Gui>();
        star3.setText(stage3Cnt);
        GameObject starTotalG = GameObject.Find("starTotalGui");
        starTotal = starTotalG.GetComponent<StarTotalGui>();
        starTotal.setText(stageTCnt);
	}

	    /// <summary>
	    /// For each level in the group, adds one for each of the keys star_1, star_2 and star_3
	    /// that is set, so a level contributes 0 to 3 stars; an empty group gives 0.
	    /// </summary>
	    public int CountAcquiredStars (string groupName) {
        // load all levels in the group
        string[] levelNames = MadLevel.GetAllLevelNames(MadLevel.Type.Level, groupName);

        // determine acquired stars
        int count = 0;
        for (int i = 0; i < levelNames.Length; i++) {
            if (MadLevelProfile.GetLevelBoolean(levelNames[i], "star_1")){
       	 count++;
			}
            if (MadLevelProfile.GetLevelBoolean(levelNames[i], "star_2")){
        	count++;
			}
           	if (MadLevelProfile.GetLevelBoolean(levelNames[i], "star_3")){
        	count++;
			}
        }
        return count;
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel ("menu");
		}
 		
		if (Input.touchCount > 0){
    		for (int i = 0; i < Input.touchCount; i++){
        		Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
        		Vector2 touchPos = new Vector2(wp.x, wp.y);
        		// A raycast with a zero direction returns the collider lying under the touch
        		// point.
        		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
        		if (hit.collider != null){
          			// Acting only on Ended phases means a touch triggers once, when the finger
          			// lifts.
          			if (Input.GetTouch(i).phase == TouchPhase.Ended){
						 if(hit.collider.name == "stage1"){
						     Application.LoadLevel("stage1");
						     manager.stage = "stage1";
						 }
						 // The total is checked on each touch, so with 49 stars a touch on stage2
						 // is ignored.
						 if(hit.collider.name == "stage2" && stageTCnt >= 50){
						     Application.LoadLevel("stage2");
						     manager.stage = "stage2";
						 }
						 if(hit.collider.name == "stage3" && stageTCnt >= 100){
						     Application.LoadLevel("stage3");
						     manager.stage = "stage3";
						 }
                         if(hit.collider.name == "back"){
                             Application.LoadLevel("menu");
                         }
  					}
  				}
  			}
 		}
}//end update

}//end classs
