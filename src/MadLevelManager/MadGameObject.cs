/*
 * Static GameObject helpers for activation, destruction that works in both play and edit mode, and
 * null checks across argument lists.
 */
using UnityEngine;

namespace MadLevelManager {
/// <summary>
/// GameObject utilities class.
/// </summary>
public class MadGameObject : MonoBehaviour {
	
	#region GameObject utilities
	
	public static void SetActive(GameObject go, bool active) {
		go.SetActive(active);
	}
	
	public static bool IsActive(GameObject go) {
		return go.activeInHierarchy;
	}
	
	public static void SafeDestroy(Object go) {
		if (Application.isPlaying) {
			Destroy(go);
		} else {
			// Outside play mode Unity does not allow deferred Destroy, so the object is removed at
			// once.
			DestroyImmediate(go);
		}
	}
	
	public static bool AnyNull(params object[] objects) {
		foreach (object o in objects) {
			if (o == null) return true;
		}
		return false;
	}
	
	#endregion // GameObject utilities
	
}

}
