/*
 * Defines a component whose Awake method has an empty body.
 */
using UnityEngine;

public class AdssInitializerrr : MonoBehaviour {

	void Awake () {
	}
}
