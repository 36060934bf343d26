using UnityEngine;

/// <summary>
/// Stage 3 button; locked below 100 stars in all.
/// </summary>
public class Stage3Lock : Stage2Lock {

	protected override int needed { get { return 100; } }
}
