using UnityEngine;

/// <summary>
/// Shows the stars won in stage 2.
/// </summary>
public class Star2Gui : Star1Gui {
}
