/*
 * Matrix helpers that compose a translation, rotation or scale onto an existing matrix in place,
 * with overloads that take components, vectors or quaternions.
 */
using UnityEngine;

namespace MadLevelManager {
/// <summary>
/// Matrix utilities static class.
/// </summary>
public class MadMatrix {

	public static void Translate(ref Matrix4x4 matrix, float x, float y, float z) {
		Translate(ref matrix, new Vector3(x, y, z));
	}
	
	public static void Translate(ref Matrix4x4 matrix, Vector3 vector) {
		// Premultiplying applies the new step after the existing ones, so Translate (1,0,0) on
		// identity followed by Scale 2 maps the origin to (2,0,0).
		matrix = Matrix4x4.TRS(vector, Quaternion.identity, Vector3.one) * matrix;
	}
	
	public static void Rotate(ref Matrix4x4 matrix, float x, float y, float z) {
		Rotate(ref matrix, Quaternion.Euler(x, y, z));
	}

	public static void Rotate(ref Matrix4x4 matrix, Vector3 rotate) {
		Rotate(ref matrix, Quaternion.Euler(rotate));
	}
	
	public static void Rotate(ref Matrix4x4 matrix, Quaternion rotate) {
		matrix = Matrix4x4.TRS(Vector3.zero, rotate, Vector3.one) * matrix;
	}
	
	public static void Scale(ref Matrix4x4 matrix, float x, float y, float z) {
		Scale(ref matrix, new Vector3(x, y, z));
	}

	public static void Scale(ref Matrix4x4 matrix, Vector3 scale) {
		matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale) * matrix;
	}

}

}
