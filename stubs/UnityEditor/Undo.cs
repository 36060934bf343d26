// Stand-in for the Unity editor's Undo, which the level manager's MadUndo wraps; the editor is not
// rebuilt. Each call keeps an entry (the call, its object where it has one, its name) in order.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEditor {

public static class Undo {
	public static readonly List<(string call, Object obj, string name)> entries = new List<(string, Object, string)>();

	public static void RegisterSceneUndo(string name) { entries.Add(("RegisterSceneUndo", null, name)); }

	public static void RegisterUndo(Object obj, string name) { entries.Add(("RegisterUndo", obj, name)); }

	public static void RecordObject(Object obj, string name) { entries.Add(("RecordObject", obj, name)); }

	public static void RegisterCreatedObjectUndo(Object obj, string name) {
		entries.Add(("RegisterCreatedObjectUndo", obj, name));
	}

	// Destroys the object at once, as the editor does.
	public static void DestroyObjectImmediate(Object obj) {
		entries.Add(("DestroyObjectImmediate", obj, null));
		Object.DestroyImmediate(obj);
	}
}

}
