/*
 * Spins the object about its local up axis at angle degrees per second.
 */
using UnityEngine;

public class RotateForever : MonoBehaviour {
	
	public float angle;
	public int axis;

	void Update () {

		transform.Rotate (Vector3.up * angle * Time.deltaTime);

	}
}
