using UnityEngine;

namespace MadLevelManager {
/// <summary>
/// Static properties of the screen.
/// </summary>
public class MadScreen {

	/// <summary>
	/// Read from Screen on every access, so values follow resolution changes.
	/// </summary>
	public static int width { get { return Screen.width; } }
	public static int height { get { return Screen.height; } }
	
}

}
