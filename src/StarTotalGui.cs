using UnityEngine;

/// <summary>
/// Shows the stars won in all stages.
/// </summary>
public class StarTotalGui : Star1Gui {
}
