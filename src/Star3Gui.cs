using UnityEngine;

/// <summary>
/// Shows the stars won in stage 3.
/// </summary>
public class Star3Gui : Star1Gui {
}
