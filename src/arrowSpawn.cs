/*
 * Fires arrows from the screen centre. On each unpaused frame, Update raycasts from the viewport
 * middle, and when the mouse is released during a bow pull it calls Bullet_Fire. Bullet_Fire
 * spawns the arrow and pushes it toward the hit point. A draw held 0.7 s or more gives an impulse
 * shot; on the last bird, with a bird along the ray, it also starts slow motion and cameraFollow,
 * whose state Target_Obj's CamOff later resets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

	public class arrowSpawn : MonoBehaviour {
	public static arrowSpawn instance;
	public RaycastHit hit;
	public GameObject bullet;
	public GameObject spawnPos;
	public GameObject target_Img;
	Vector3 rayOrigin;
	public float arrowForce;
	public GameObject Action_Cam;
	public GameObject miniMap_Cam;
	public LayerMask touchInputMask;
	public int birdStopVal;
	public float targetPos;
	public GameObject GBullet;
	public GameObject minimap;
	public Vector3 cameraOffset;
	Vector3 toPos, curPos;
	Quaternion toRot,curRot;
	float PosLerpInc,rotSlerpInc;
	Vector3 defaultDistance = new Vector3( 0, 3, -10 );
	Vector3 velocity = Vector3.one;
	RaycastHit[] rayHits;
	void Start(){
		if(instance == null){
			instance = this;
			}
		}
        void Update()
        {
			//shooting time 
			if(!Object_Spawner.instance.pauseFlag)
			{
			rayOrigin = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
			// rayHits is kept for Bullet_Fire's check for a bird along the aim.
			rayHits = Physics.RaycastAll(rayOrigin, Camera.main.transform.forward, 500F);
			Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * 500, Color.red);
			if (Input.GetMouseButtonUp (0)){
				if(MoveCamera.instance.bow_Anim.IsPlaying("Pull") 
				&& MoveCamera.instance.shoot == true && MoveCamera.instance.ChildCamEnable == false
				&& Object_Spawner.instance.Arrow_Count != Object_Spawner.instance.noOfArrows){
				// shoot is cleared on every accepted release, even when the masked raycast then
				// misses and no arrow is fired.
				MoveCamera.instance.shoot = false;
				miniMap_Off();
				if(GameObject.Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.activeSelf != true){
				MoveCamera.instance.endTime = Time.time;
				musicController.instance.Sound_Play(2);
				if (Physics.Raycast (rayOrigin, Camera.main.transform.forward, out hit, 500F, touchInputMask)) {
					Bullet_Fire ();
					}
					}
					}
			}
		}
		}
		 public void Bullet_Fire()
		{
					 
				 Object_Spawner.instance.Arrow_Count++;
				 Object_Spawner.instance.arrows.text = Object_Spawner.instance.Arrow_Count + " / " +Object_Spawner.instance.noOfArrows;
				 // Stays 1 while an arrow is in flight; Target_Obj resets it to 0 on impact.
				 birdStopVal = 1;
				 musicController.instance.Sound_Play(7); 
				 GBullet = Instantiate (bullet, Camera.main.transform.position, Camera.main.transform.rotation);
				 // The force points from the camera, where the arrow starts, to the hit point.
				 Vector3 dir = hit.point - Camera.main.transform.position;
				//spectacular slow motion effect with camera
				 if(MoveCamera.instance.endTime - MoveCamera.instance.startTime >= 0.7f)
				{
					 // Reached when the draw lasted 0.7 s or more. dir is not normalised, so force
					 // grows with distance: at 50 units this impulse is 100, while the normal
					 // branch applies a force of 150.
					 cameraOffset = new Vector3( instance.GBullet.transform.position.x + 1.5f, 0, - 8 );
					 arrowForce = 2;
					target_Img.SetActive(false);
					MoveCamera.instance.ChildCamEnable = true;
					GBullet.GetComponent<Rigidbody>().AddForce(dir*arrowForce,ForceMode.Impulse);
					// cameraFollow tracks the arrow while the camera's z is at most the hit
					// point's z minus 20.
					targetPos=instance.hit.point.z - 20;

				 // The action camera and slow motion start only on the final bird, and only if the
				 // full ray passed through a bird.
				 if(Object_Spawner.instance.bird_Count == PlayerPrefs.GetInt ("TotalBirds") - 1){
					for(int i=0; i<rayHits.Length; i++)
				 {
							if(rayHits[i].collider.tag == "bird")
							{
								musicController.instance.Sound_Play(5);
								Action_Cam.SetActive (true);
								Time.timeScale = 0.3f;
								if (gameObject.GetComponent<followPath> ()) {
								followPath.instance.speed = 0;
								}
								StartCoroutine ("cameraFollow");
							}
					}
					}
				}
				//normal shooting
				else
				 {
				 	arrowForce = 3;
					// Normal shots hide the arrow's first child and apply a one-frame force
					// instead of an impulse.
					GBullet.transform.GetChild(0).gameObject.SetActive(false);
					GBullet.GetComponent<Rigidbody>().AddForce(dir*arrowForce);
				 }
				 MoveCamera.instance.bow_Anim.Play("Fire");
	}
		//camera follow coroutine
		IEnumerator cameraFollow(){
			if(Action_Cam.activeSelf)
			{
			if(Action_Cam.transform.position.z <= targetPos){
								float StartTime = Time.time;
				while(Action_Cam.transform.position.z <= targetPos){	
								// The camera target sits 3 up and 10 behind the arrow in the
								// arrow's own frame.
								toPos = GBullet.transform.position + GBullet.transform.rotation * defaultDistance;
								// The lerp factor grows with elapsed time and is capped at 1 by
								// Lerp: 0.5 s in, with 0.02 s frames, it is 0.2.
								float timeProgressed =  (Time.time - StartTime) * (Time.deltaTime*20);    
								Action_Cam.transform.position = Vector3.Lerp( Action_Cam.transform.position, toPos, timeProgressed);
								toRot = Quaternion.LookRotation( GBullet.transform.position - Action_Cam.transform.position, GBullet.transform.up );
								curRot = Quaternion.Slerp( Action_Cam.transform.rotation, toRot, 10 * Time.deltaTime );
								Action_Cam.transform.rotation = curRot;
								yield return new WaitForFixedUpdate();
							}
					}
				}
				}
				//minimap on and off
				public void miniMap_On(){
							minimap.SetActive (true);
						}
				public void miniMap_Off(){
							minimap.SetActive (false);
						}
}
