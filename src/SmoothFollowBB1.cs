using UnityEngine;

public class SmoothFollowBB1 : MonoBehaviour {
	public Transform target;
	public int distance;
	// Use this for initialization
	void Start () {
		
	}
	void LateUpdate () {
		if(!target)
			return;
		// The camera sits distance units ahead of the target and 1 unit below, looking back at it.
		transform.position = target.position + target.forward.normalized*distance + new Vector3(0, -1, 0);
		transform.LookAt(target);
	}
}
