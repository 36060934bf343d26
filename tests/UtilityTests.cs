/*
 * Exercises the Mad helper utilities: matrix composition, game object activation and destruction,
 * null checks, screen size, and undo recording against the editor's entries list.
 */
using MadLevelManager;
using UnityEditor;
using UnityEngine;
using Xunit;
using static Scenes;

public class UtilityTests {
	[Fact]
	public void TranslateRotateAndScaleComposePreMultiplied() {
		Matrix4x4 m = Matrix4x4.identity;
		MadMatrix.Translate(ref m, 1, 0, 0);
		MadMatrix.Scale(ref m, 2, 2, 2);
		// Each call pre-multiplies, so the origin passes through the translation first: (1,0,0)
		// scaled by 2 gives x=2, and a later 90 degree turn about z moves it to (0,2).
		Vector3 p = m.MultiplyPoint(Vector3.zero);
		Assert.Equal(2, p.x, 4);
		MadMatrix.Rotate(ref m, 0, 0, 90);
		p = m.MultiplyPoint(Vector3.zero);
		Assert.Equal(0, p.x, 4);
		Assert.Equal(2, p.y, 4);
	}

	[Fact]
	public void GameObjectUtilitiesAndTheScreen() {
		Host.Reset("menu");
		GameObject go = Obj("thing");
		MadGameObject.SetActive(go, false);
		Assert.False(MadGameObject.IsActive(go));
		MadGameObject.SafeDestroy(go);
		Assert.True(go == null);
		// AnyNull is true when any argument is null and false when none is null or when there are
		// no arguments.
		Assert.True(MadGameObject.AnyNull(1, null));
		Assert.False(MadGameObject.AnyNull(1, "a"));
		Assert.False(MadGameObject.AnyNull());
		Assert.Equal(new[] { 1920, 1080 }, new[] { MadScreen.width, MadScreen.height });
	}

	[Fact]
	public void UndoRecordsBothPathsAndDestroysAtOnce() {
		Host.Reset("menu");
		GameObject go = Obj("thing");
		Undo.entries.Clear();
		MadUndo.RecordObject2(go, "move");
		MadUndo.DestroyObjectImmediate(go);
		// RecordObject2 must log both RecordObject and RegisterUndo, in that order, before the
		// destroy entry, which has a null name.
		Assert.Equal(new[] { ("RecordObject", (Object)go, "move"), ("RegisterUndo", go, "move"), ("DestroyObjectImmediate", go, null) },
			Undo.entries);
		Assert.True(go == null);
		Assert.Null(GameObject.Find("thing"));
	}
}
