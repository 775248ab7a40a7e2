/*
 * Reacts when an arrow tagged target_Obj enters this obstacle's trigger. While the latch is open
 * it moves the scene's particle_wood effect just in front of the arrow, emits it and freezes the
 * arrow; after one second it shows the miss panel's first child. Two seconds later miss_panel_Off
 * hides that child and returns to the aiming view. If every arrow is spent, it shows the
 * out-of-arrows game over, then clears the latch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class stand_obstacle : MonoBehaviour
{
	public static stand_obstacle instance;
	public GameObject miss_Panel, impactObj;

	int impactLatch;
	// Use this for initialization
	void Start ()
	{
		impactObj = GameObject.Find ("particle_wood");
		impactLatch = 0;
		miss_Panel = GameObject.Find ("miss_Panel");
		if (instance == null)
		{
			instance = this;
		}
	}

	/// <summary>
	/// impactLatch allows only one impact per arrow until miss_panel_Off clears it.
	/// </summary>
	void OnTriggerEnter (Collider obj)
	{
		if (obj.gameObject.tag == "target_Obj")
		{

			arrowSpawn.instance.birdStopVal = 0;
			if (impactLatch == 0)
			{
				impactLatch = 1;
				// Places the effect one unit lower on z than the arrow and turns it -90 degrees
				// about x.
				impactObj.transform.position = new Vector3 (obj.transform.position.x, obj.transform.position.y, obj.transform.position.z - 1f);
				impactObj.transform.rotation = Quaternion.Euler (Vector3.right * -90f);
				if (impactObj.GetComponent<EllipsoidParticleEmitter> ())
				{
					impactObj.GetComponent<EllipsoidParticleEmitter> ().Emit ();
				}
				foreach (Transform child in impactObj.transform)
				{
					child.GetComponent<EllipsoidParticleEmitter> ().Emit ();
				}
				obj.GetComponent<Rigidbody> ().isKinematic = true;
				StartCoroutine (miss_Panel_On (obj));
			}
		}
	}

	IEnumerator miss_Panel_On (Collider obj)
	{

		yield return new WaitForSeconds (1f);
		GameObject.Find ("miss_Panel").transform.GetChild (0).gameObject.SetActive (true);
		StartCoroutine ("miss_panel_Off");
	}

	IEnumerator miss_panel_Off ()
	{
		yield return new WaitForSeconds (2f);
		GameObject.Find ("miss_Panel").transform.GetChild (0).gameObject.SetActive (false);
		MoveCamera.instance.ChildCamEnable = false;
		arrowSpawn.instance.target_Img.SetActive (true);
        if (Object_Spawner.instance.Arrow_Count == Object_Spawner.instance.noOfArrows)
        {
            Object_Spawner.instance.gameover_Desc_GameoverPanel.text = "Sorry ! You do not have anymore arrows left.";
            musicController.instance.list[3].Pause();
            // From level 21 on, looping tracks 8, 9 and 10 are paused as well as track 3.
            if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21)
            {

                musicController.instance.list[8].Pause();
                musicController.instance.list[9].Pause();
                musicController.instance.list[10].Pause();
            }
            Object_Spawner.instance.gameOver_Panel.SetActive(true);
            Object_Spawner.instance.pauseFlag = true;
        }
		impactLatch = 0;
	}
}
