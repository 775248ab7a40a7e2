/*
 * Each frame while its Rigidbody remains, the arrow turns to face its velocity.
 */
using UnityEngine;

public class arrow_Controller : MonoBehaviour {
	
	void Update () {
		if (GetComponent<Rigidbody>())
		{
			transform.rotation = Quaternion.LookRotation (GetComponent<Rigidbody> ().velocity);
		}
	}
}
