using UnityEngine;

public class pipe_Rotate : MonoBehaviour {
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 2 degrees about z every frame, so the speed follows the frame rate.
		transform.Rotate (0f, 0f, 2f);
	}
}
