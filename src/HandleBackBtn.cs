using UnityEngine;

public class HandleBackBtn : MonoBehaviour
{
    
    // Use this for initialization
    void Start ()
    {
        
    }//end Start
    
    // Update is called once per frame
    void Update ()
    {
        // Escape is also the Android back key; it always leads to the group select scene.
        if ( Input.GetKeyDown(KeyCode.Escape) )
        {
			Application.LoadLevel ("groupSelect");
        }
    }//end Update
}//end HandleBackBtn
