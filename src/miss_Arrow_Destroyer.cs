/*
 * Handles arrows tagged target_Obj that hit this object. It shows the missed image, resets the
 * hat-trick counter and plays a miss sound unless the game-over or skip panel is showing. The
 * arrow is then treated by this object's tag: on floor or any other tag it is destroyed, and on a
 * board it is frozen in place and left stuck there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class miss_Arrow_Destroyer : MonoBehaviour
{
	public static miss_Arrow_Destroyer instance;
	public GameObject miss_Panel;

	int missPanelLatch;

	// Use this for initialization
	void Start ()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	void OnCollisionEnter (Collision obj)
	{
		if (obj.gameObject.tag == "target_Obj")
		{
			Object_Spawner.instance.missed_img.SetActive (true);
			Object_Spawner.instance.hat_Trick_Counter = 0;
			obj.collider.GetComponent<TrailRenderer> ().enabled = false;
			if (!Object_Spawner.instance.gameOver_Panel.activeSelf && !Object_Spawner.instance.skip_Panel.activeSelf)
			{
				musicController.instance.Sound_Play (18);

			}
			if (this.gameObject.tag == "floor")
			{
				arrowSpawn.instance.birdStopVal = 0;
				Destroy (obj.gameObject);
				obj.gameObject.GetComponent<arrow_Controller> ().enabled = false;
				if (!Object_Spawner.instance.gameOver_Panel.activeSelf && !Object_Spawner.instance.skip_Panel.activeSelf)
				{
					StartCoroutine (miss_Panel_On (obj));
				}
			} else if (this.gameObject.tag == "board")
			{
				StartCoroutine (miss_Panel_On (obj));
				obj.gameObject.tag = "Untagged";
				obj.gameObject.GetComponent<arrow_Controller> ().enabled = false;
				Destroy (obj.gameObject.GetComponent<Rigidbody> ());
				GameObject objc = new GameObject ();
				foreach (ContactPoint contact in obj.contacts)
				{
					// The arrow is parented through a new empty object under the collider it
					// touched, so it stays attached to the board.
					objc.transform.parent = contact.thisCollider.transform;
					obj.transform.SetParent (objc.transform);
				}

			}
			else
			{
				arrowSpawn.instance.birdStopVal = 0;
				Destroy (obj.gameObject);
				// missPanelLatch allows one miss-panel routine at a time until that routine sets it
				// back to 0.
				if (missPanelLatch == 0)
				{
					missPanelLatch = 1;

					StartCoroutine (miss_Panel_On (obj));
				}
			}
		}
	}

	/// <summary>
	/// After half a second, ends the game if every arrow is spent, leaves the action camera for the
	/// aiming view at normal time scale and reopens the latch. The missed image is hidden one
	/// second later.
	/// </summary>
	IEnumerator miss_Panel_On (Collision obj)
	{
		yield return new WaitForSeconds (.5f);
		if (Object_Spawner.instance.Arrow_Count == Object_Spawner.instance.noOfArrows)
		{
			Object_Spawner.instance.Gameover ();

		}
		arrowSpawn.instance.Action_Cam.SetActive (false);
		arrowSpawn.instance.Action_Cam.transform.position = arrowSpawn.instance.cameraOffset;
		MoveCamera.instance.ChildCamEnable = false;
		arrowSpawn.instance.target_Img.SetActive (true);
		Time.timeScale = 1f;
		missPanelLatch = 0;
		yield return new WaitForSeconds (1f);
		Object_Spawner.instance.missed_img.SetActive (false);
	}
}
