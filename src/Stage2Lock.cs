using UnityEngine;

/// <summary>
/// Stage 2 button; below 50 stars in all it is locked and shown greyed and faded. Set from
/// LevelGroupCam's Awake, so it needs nothing from Start.
/// </summary>
public class Stage2Lock : MonoBehaviour {

	public bool locked;

	protected virtual int needed { get { return 50; } }

	public void setCount(int cnt){
		locked = cnt < needed;
		if(locked){
			gameObject.GetComponent<SpriteRenderer>().color = new Color(.5f,.5f,.5f, .7f);
		}
	}
}
