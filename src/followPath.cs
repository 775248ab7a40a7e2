/*
 * Moves an object toward path_points[currentPoint] at speed units per second, turning toward it,
 * and advances to the next point with wraparound on arrival. Objects tagged animals instead stop
 * for three seconds with Idle or Eat before moving on, unless animalHit is 1. Objects tagged board
 * turn more slowly.
 */
using UnityEngine;
using System.Collections;

public class followPath : MonoBehaviour {
	public static followPath instance;
  public float tempSpeed = 0;

	public Transform[] path_points;

	public float speed = 5.0f;
	public float reachDist = 1.0f;

	public int currentPoint = 0;
	public float dist;

	string path_pont;
	public int hit_point;
	public int nb;
	public int oneTime;
	public int pointStorage;
	int rotSpeed;
	public int animalHit;
	/// <summary>
	/// Set while a pause is running, so repeated arrivals at the same point do not start more
	/// pauses.
	/// </summary>
	bool coroutineCalls;

	void Start ()
	{
		if(instance == null)
		{
			instance = this;
		}
		StartCoroutine ("pathFollowing");
		if (tag == "board") {
			GetComponent<Animation> ().Play ("Walk");
			rotSpeed = 1;
		} 
		else {
			rotSpeed = 5;
		}
	}
	IEnumerator pathFollowing(){
			yield return new  WaitForSeconds(2);
    }
	void Update () {
		
		dist = Vector3.Distance (path_points [currentPoint].position, transform.position);
		transform.position = Vector3.MoveTowards (transform.position, path_points [currentPoint].position, Time.deltaTime * speed);
 		Quaternion targetRotation = Quaternion.LookRotation(path_points[currentPoint].transform.position - transform.position);	
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotSpeed * Time.deltaTime);
		if (dist <= reachDist)
		{ pointStorage = currentPoint;

			if(tag == "animals")
			{
				if(!coroutineCalls)
				{
				if(animalHit != 1){
				coroutineCalls = true;
				tempSpeed = speed;
				speed = 0;
				int random = Random.Range(0,2);
				if(random == 0){
				GetComponent<Animation> ().Play ("Idle");
				}
				else{
				GetComponent<Animation> ().Play ("Eat");	
				}
				StartCoroutine(stopMovements());
				}
				else{
					currentPoint += 1;
				}	
				}
			}
			else
			{
				currentPoint += 1;
			}
		}
		// Wraps the index: with 3 points, arriving at point 2 makes it 3, then 0.
		if (currentPoint >= path_points.Length)
		{
			currentPoint = 0;
		}
		
	}
  /// <summary>
  /// Restores the stored speed after 3 s of scaled time and moves on to the next point, wrapping
  /// the same way.
  /// </summary>
  IEnumerator stopMovements(){
  yield return new WaitForSeconds(3);
   speed = tempSpeed;
   GetComponent<Animation>().Play("Walk");
   currentPoint++;
   if (currentPoint >= path_points.Length)
   {
     currentPoint = 0;
   }
   coroutineCalls = false;
  }
	void OnDrawGizmos(){
	}
}
