/*
 * Thin wrappers over Unity's editor Undo API for scene and object registration, property
 * recording, undoable destruction and created objects. The UnityEditor reference limits it to the
 * editor.
 */
using UnityEngine;
using UnityEditor;

namespace MadLevelManager {
/// <summary>
/// Wrapper for Unity's Undo/Redo system.
/// </summary>
public class MadUndo {

	public static void LegacyRegisterSceneUndo(string name) {
		Undo.RegisterSceneUndo(name);
	}
	
	public static void LegacyRegisterUndo(Object obj, string name) {
		Undo.RegisterUndo(obj, name);
	}
	
	/// <summary>
	/// Destroys the object at once while still letting the editor undo the deletion.
	/// </summary>
	public static void DestroyObjectImmediate(GameObject gameObject) {
		Undo.DestroyObjectImmediate(gameObject);
	}
	
	public static void RecordObject(Object obj, string name) {
		Undo.RecordObject(obj, name);
	}
	
	/// <summary>
	/// Calls both recording paths.
	/// </summary>
	public static void RecordObject2(Object obj, string name) {
		RecordObject(obj, name);
		LegacyRegisterUndo(obj, name);
	}
	
	public static void RegisterCreatedObjectUndo(Object obj, string name) {
		Undo.RegisterCreatedObjectUndo(obj, name);
	}
	
}

}
