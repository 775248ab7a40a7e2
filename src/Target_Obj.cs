/*
 * Turns an arrow strike into a score or a game over. OnCollisionEnter pins the arrow at the
 * contact point and treats a capsule contact as a body hit and a sphere or box contact as a
 * headshot. It then scores or fails the hit by level range, canHit, same_Bird and the headshot
 * preference. hited plays the bird's reaction, drops it under physics and starts CamOff. After a
 * delay, CamOff restores time scale and camera and then completes the level, ends the game or
 * readies the next shot. The shared latches stop one arrow from scoring twice until CamOff clears
 * them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Target_Obj : MonoBehaviour
{
	 public static Target_Obj instance;
	public GameObject[] scaryBirdPath;
	/// <summary>
	/// When false in levels 21–55 or 91 and up, hitting this bird ends the game as a wrong hit.
	/// </summary>
	public bool canHit;
	public bool same_Bird;
	GameObject emptyObject;
	int random_Voice;
	Color newCol;
	int[] sound_no_arr = {15,16};
	/// <summary>
	/// bodyLatch and headLatch latch the body-hit and headshot branches, hitLatch latches the whole
	/// hit handling; CamOff resets all three to 0.
	/// </summary>
	int bodyLatch,headLatch,hitLatch;
	void Start ()
	{
		instance = this;
	}
	void  OnCollisionEnter ( Collision c  )
	{
		// Arrow contacts run the hit logic; other collisions only reach the floor check below.
		if (c.gameObject.tag == "target_Obj")
		{ 
			musicController.instance.list[5].Stop();
			Time.timeScale = 1;
			// These steps stop the arrow turning and moving so it stays stuck in the bird, and
			// they run on every arrow contact, even with hitLatch already set.
			c.gameObject.GetComponent<arrow_Controller>().enabled = false;
			Destroy(c.gameObject.GetComponent<Rigidbody>());
			Destroy(c.gameObject.GetComponent<CapsuleCollider>());
			arrowSpawn.instance.birdStopVal = 0;
			transform.GetChild(2).gameObject.SetActive(true);
			// Only the first arrow collision is handled until CamOff clears hitLatch, so extra
			// contact callbacks cannot score twice.
			if (hitLatch == 0)
			{
				hitLatch = 1;
				foreach(ContactPoint  collisionPoint in c.contacts)
				{
					c.transform.position = collisionPoint.point;
					GameObject blood = Instantiate(Object_Spawner.instance.body_blood,collisionPoint.point,Quaternion.identity);
					transform.GetChild(2).position =collisionPoint.point;
					blood.transform.parent = transform;
					// thisCollider is this bird's collider at the contact: a capsule means body, a
					// sphere or box means head.
					if(collisionPoint.thisCollider.GetType()== typeof(CapsuleCollider))
					{
						Object_Spawner.instance.hat_Trick_Counter = 0;
						c.transform.parent = collisionPoint.thisCollider.gameObject.transform;
						// Setting headLatch as well blocks a headshot from scoring on the same arrow
						// after a body hit.
						if (bodyLatch == 0)
						{
							bodyLatch = 1;
							headLatch = 1;
							//reguler normal birds
							if (PlayerPrefs.GetInt("LoadedLevelNumber") <= 20 || (PlayerPrefs.GetInt("LoadedLevelNumber") >= 56 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 90))
							{
								// Levels up to 20 and 56–90 score every body hit, so level 60, for
								// example, scores even with canHit false.
								Object_Spawner.instance.score_Updates(0);
							}
							//eagles or special birds with more effects
							else if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 55 || PlayerPrefs.GetInt("LoadedLevelNumber") >= 91)
							{
								//check for hitting asked (asked 1 bird hit) and asked bird hit or not
								if (PlayerPrefs.GetInt("headshot") != 1)
								{
									//hit asked bird or not
									if (canHit)
									{
										// In levels 21–55 and 91 up, with the headshot preference
										// not 1, a body hit scores only on the asked bird;
										// otherwise panelOff ends the game two seconds later.
										Object_Spawner.instance.score_Updates(0);
									}
									else
									{
										GameObject.Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.SetActive(true);
										Object_Spawner.instance.gameover_Desc_GameoverPanel.text = "you hited wrong bird!!";
										StartCoroutine("panelOff");
									}
								}
								//asked bird hit with headshot
								else if (canHit)
								{
									// Headshot preference 1 means only a headshot counts, so level
									// 30 with canHit true still fails a body hit here.
									Object_Spawner.instance.wrong_hit_Txt.text = "it was not HeadShot!!";
									Object_Spawner.instance.gameover_Desc_GameoverPanel.text = Object_Spawner.instance.wrong_hit_Txt.text;
									GameObject.Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.SetActive(true);								
									StartCoroutine("panelOff");
								}
								else if(same_Bird)
								{
									GameObject.Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.SetActive(true);
									Object_Spawner.instance.wrong_hit_Txt.text = "the bird was not on the Roof or the Electric wire!!";
									Object_Spawner.instance.gameover_Desc_GameoverPanel.text = Object_Spawner.instance.wrong_hit_Txt.text;
									StartCoroutine("panelOff");
								}
								else
								{
									GameObject.Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.SetActive(true);
									Object_Spawner.instance.gameover_Desc_GameoverPanel.text = "you hited wrong bird!!";
								StartCoroutine("panelOff");
								}
							}
						
						}
						}
					else if(collisionPoint.thisCollider.GetType()== typeof(SphereCollider) || collisionPoint.thisCollider.GetType()== typeof(BoxCollider))
					{
							c.transform.parent = collisionPoint.thisCollider.gameObject.transform;
							// Setting bodyLatch too keeps a later body contact of the same
							// collision from scoring.
							if (headLatch == 0)
							{
								headLatch = 1;
								bodyLatch = 1;
								Object_Spawner.instance.total_Headshot_Counter++;
								//after effects
								Time.timeScale = 0.3f;
								// sound_wait waits 0.1 s of scaled time, which is about a third of
								// a second of real time at scale 0.3.
								StartCoroutine(sound_wait());
								//reguler planes and special birds
								if (PlayerPrefs.GetInt("LoadedLevelNumber") <= 20 || (PlayerPrefs.GetInt("LoadedLevelNumber") >= 56 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 90))
							{
								Object_Spawner.instance.score_Updates(1);
								Object_Spawner.instance.Hat_Trick_Counter();
							}
							//eagles or special birds with more effects
							else if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 55 || PlayerPrefs.GetInt("LoadedLevelNumber") >= 91) 
							{
								// In these ranges a headshot scores only on the asked bird; the
								// headshot preference is not checked on this branch.
								if (canHit)
								{
									Object_Spawner.instance.score_Updates(1);
									Object_Spawner.instance.Hat_Trick_Counter();
								}
								else if(same_Bird)
								{
									GameObject.Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.SetActive(true);
									Object_Spawner.instance.wrong_hit_Txt.text = "the bird was not on the Roof or the Electric wire!!";
									Object_Spawner.instance.gameover_Desc_GameoverPanel.text = Object_Spawner.instance.wrong_hit_Txt.text;
									StartCoroutine("panelOff");
								}
								else
								{
									GameObject.Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.SetActive(true);
									Object_Spawner.instance.gameover_Desc_GameoverPanel.text = "you hited wrong bird!!";
									StartCoroutine("panelOff");
								}
							}
						}
					}
				}
				hited(c);
			}	
		}
		if (c.gameObject.tag == "floor")
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}
	void OnCollisionExit(Collision c)
	{	
	}
		//hited bird animations and riggidbodies and after effects
		public void  hited ( Collision c  )
	{

		// Retagged so OnCollisionEnter no longer treats this arrow as an incoming shot.
		c.gameObject.tag = "targeted";
		c.collider.GetComponent<TrailRenderer>().enabled = false;
		 
		//falling bird
		if(PlayerPrefs.GetInt("LoadedLevelNumber") >= 86 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 90)
		{
			// Levels 86–90 send other birds within 10 units flying.
			BirdScary(transform.position, 10f);
		}
		//scary bird
		if(PlayerPrefs.GetInt("LoadedLevelNumber") >= 91 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 95)
		{
			// Levels 91–95 remove the chase behaviour and nav agent so physics can take the body.
			Destroy(GetComponent<EnemyChase>());
			Destroy(GetComponent<UnityEngine.AI.NavMeshAgent>());

		}
		//hited bird animation and sound
		musicController.instance.list[1].volume =0.2f;
		musicController.instance.list[4].volume =0.2f;
		musicController.instance.Sound_Play(1);
		musicController.instance.Sound_Play(4);
		// Yellow(Clone) plays nothing; levels up to 10 or from 21 play Death; levels 11–20 choose
		// by followPath.instance.hit_point, so 1 plays Hit Land Right and any value other than 0
		// or 1 plays Hit Front Air.
		if ( gameObject.name.Equals("Yellow(Clone)")){
				
				} else  if (PlayerPrefs.GetInt("LoadedLevelNumber") <= 10 || PlayerPrefs.GetInt("LoadedLevelNumber") >= 21) 
				  {
					  gameObject.GetComponent<Animation>().Play("Death");
				  }
				  else if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 11 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 20) {
						if(followPath.instance.hit_point == 0)
						{gameObject.GetComponent<Animation>().Play("Hit Land Left");}
						else if(followPath.instance.hit_point == 1)
						{gameObject.GetComponent<Animation>().Play("Hit Land Right");}
						else
						{gameObject.GetComponent<Animation>().Play("Hit Front Air");}
						}
						
					
		
		 //dead bird physics
		 gameObject.GetComponent<Rigidbody>().isKinematic = false;
		 // isKinematic is cleared just above so physics moves the body, and this impulse knocks it
		 // along world forward.
		 GetComponent<Rigidbody> ().AddForce (Vector3.forward * 5,ForceMode.Impulse);
		
		 //after effects and pages
		 StartCoroutine (CamOff(c));
	}
	IEnumerator CamOff(Collision c)
	{
		//pages of levels
		if(Object_Spawner.instance.bird_Count == PlayerPrefs.GetInt("TotalBirds"))
		{
			// The last bird waits longer before the level-complete panel; the wait is scaled time,
			// so 0.5 s under a 0.3 scale lasts about 1.7 s of real time.
			yield return new WaitForSeconds (3f);
		}
		else
		{
			yield return new WaitForSeconds (0.5f);
		}
		Time.timeScale = 1;
		arrowSpawn.instance.Action_Cam.SetActive(false);
		arrowSpawn.instance.Action_Cam.transform.position = arrowSpawn.instance.cameraOffset;
		Object_Spawner.instance.birds.text = Object_Spawner.instance.bird_Count + " / " + PlayerPrefs.GetInt ("TotalBirds");
		Object_Spawner.instance.HeadShot_Txt.SetActive (false);
		if (Object_Spawner.instance.bird_Count == PlayerPrefs.GetInt("TotalBirds"))
		{
			// Unlocks only from the furthest level reached: with LevelNumber 5, finishing level 5
			// sets it to 6, while replaying level 3 changes nothing.
			if (PlayerPrefs.GetInt("LoadedLevelNumber") >= PlayerPrefs.GetInt("LevelNumber"))
			{
				PlayerPrefs.SetInt("LevelNumber", (PlayerPrefs.GetInt("LoadedLevelNumber") + 1));
			}
				//remaining arrow calculations
			if (Object_Spawner.instance.Arrow_Count <= Object_Spawner.instance.noOfArrows){
				// Each unused arrow is worth 10: 10 arrows with 7 shot gives remainArrow 3 and a
				// bonus of 30.
				Object_Spawner.instance.remainArrow = Object_Spawner.instance.noOfArrows-Object_Spawner.instance.Arrow_Count;
				Object_Spawner.instance.RemainArrows_Point = Object_Spawner.instance.remainArrow*10;
				Object_Spawner.instance.levelcomplete_score_counter(Object_Spawner.instance.RemainArrows_Point,Object_Spawner.instance.score,Object_Spawner.instance.score+Object_Spawner.instance.RemainArrows_Point);
			}
			
			PlayerPrefs.SetInt("Last_Earn_Dollar", PlayerPrefs.GetInt("Last_Earn_Dollar") + (Object_Spawner.instance.score + Object_Spawner.instance.RemainArrows_Point)); 
			PlayerPrefs.SetInt("Total_Headshots", PlayerPrefs.GetInt("Total_Headshots") + Object_Spawner.instance.total_Headshot_Counter);
			PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score") + (Object_Spawner.instance.score + Object_Spawner.instance.RemainArrows_Point)));
			Object_Spawner.instance.pauseFlag = true;
			Object_Spawner.instance.levelComplete_Panel.SetActive(true);
			musicController.instance.list[0].volume = 0.5f;
			musicController.instance.list[3].Pause();
			musicController.instance.Sound_Play(12);
			if(PlayerPrefs.GetInt("LoadedLevelNumber") >= 21)
			{
				musicController.instance.list[8].Pause();
				musicController.instance.list[9].Pause();
				musicController.instance.list[10].Pause();
			}
		}
		else
		{
			//according level and bird 
			//game over statement 
			if (Object_Spawner.instance.Arrow_Count >= Object_Spawner.instance.noOfArrows){
                        	// With birds left, the game ends only once every arrow is spent.
                        	Object_Spawner.instance.Gameover();
						}
		}
		// Clearing ChildCamEnable lets arrowSpawn.Update accept the next release.
		MoveCamera.instance.ChildCamEnable = false;
		arrowSpawn.instance.target_Img.SetActive(true);
		bodyLatch = 0;
		headLatch = 0;
		hitLatch = 0;
		if (GetComponent<followPath>()) {
			GetComponent<followPath> ().enabled = false;
		}
		// Kept while the wrong-bird panel is up, because destroying this component would also stop
		// its panelOff coroutine; otherwise it is removed so the bird cannot score again.
		if(GameObject.Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.activeSelf != true)
		{
			Destroy(GetComponent<Target_Obj>());
		}
	}
			//falling bird situation
	void BirdScary(Vector3 center, float radius) {
				// Only roots tagged bird that have no followPath, are not the bird the last
				// raycast hit, and still hold a Target_Obj are scattered.
				Collider[] hitColliders = Physics.OverlapSphere(center, radius);
				for (int i = 0; i < hitColliders.Length; i++) {
					if (hitColliders[i].transform.root.tag == "bird" && !hitColliders[i].transform.root.GetComponent<followPath>() && 
					!hitColliders[i].transform.root.name.Equals(arrowSpawn.instance.hit.collider.transform.root.name) && 
					hitColliders[i].transform.root.GetComponent<Target_Obj >() ) {    
					 hitColliders[i].transform.root.GetComponent<Animation>().Play("Fly");
					// Each gets a one-waypoint followPath at speed 20 toward a random
					// scaryBirdPath entry; the int Random.Range excludes its upper bound, which
					// keeps the index in range.
					hitColliders[i].transform.root.gameObject.AddComponent<followPath>().path_points = new Transform[1];
					hitColliders[i].transform.root.gameObject.GetComponent<followPath>().speed = 20f;
					int random = Random.Range(0, scaryBirdPath.Length);
					hitColliders[i].transform.root.GetComponent<followPath>().path_points[0] = scaryBirdPath[random].transform;
					}
				}
			}
	IEnumerator panelOff()
	{
		yield return new WaitForSeconds(2);
		GameObject.Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.SetActive(false);
		// The reason text is saved and restored around Gameover so the panel keeps this specific
		// message.
		string reason = Object_Spawner.instance.gameover_Desc_GameoverPanel.text;
		Object_Spawner.instance.Gameover();
		Object_Spawner.instance.gameover_Desc_GameoverPanel.text = reason;
	}
		//wait for sound
	IEnumerator sound_wait()
    {
      yield return new WaitForSeconds(0.1f);
	  //random sound of headshot
     random_Voice = sound_no_arr[Random.Range(0,sound_no_arr.Length)];
      musicController.instance.Sound_Play(random_Voice);
      }
}
