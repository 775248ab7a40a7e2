/*
 * Controls the bow camera. Each frame it clamps the camera's angles to limits chosen in Start from
 * the saved LoadedLevelNumber. While a left-button press started off the UI is held and the bow
 * "Pull" animation plays, it rotates the view by the pointer's viewport offset from the press
 * point and eases field of view toward 45; otherwise field of view eases back toward 55. Input is
 * ignored while Object_Spawner is paused, Wrong_Bird_Panel's first child or the bonus panel is
 * active, or ChildCamEnable is set. The code needs Object_Spawner, Bonus_Points, musicController
 * and arrowSpawn instances and a "Wrong_Bird_Panel" object in the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MoveCamera : MonoBehaviour
{
    public static MoveCamera instance;
    private float arrowForce =1.3f;
    public Animation bow_Anim;
    [SerializeField]
    private LayerMask touchInputMask;
    public Camera cam;
    public bool ChildCamEnable;
    public bool shoot=false;
    public float xVal;
    public float yVal;
    public float startTime;
    public float endTime;
    public float maxTime;
    public float posSTore;
    private Vector3 mouseOrigin;
    private bool isPanning;
    private bool isRotating;
    private bool isZooming;
    private Vector3 rot;
    public RaycastHit hit;
    private Vector3 rayOrigin;
    public RaycastHit[] TotalhitsCount;

    public float turnSpeed = 4f;
    public float panSpeed = 4f;
    public float zoomSpeed = 4f;
    public float RotationSpeed = 10f;


    public Transform Target;
    Quaternion _lookRotation;
    Vector3 _direction;
    public float minX, maxX, minY, maxY;
    // Use this for initialization
    void Start()
    {
        // Set in Start, and only when empty, so the first MoveCamera to start keeps the static
        // instance.
        if (instance == null)
        {
            instance = this;
        }
        // Three angle ranges: up to 20, 21 to 95, and 96 up. The 96 check comes before the 21
        // check, so level 100 gets maxX 50 while level 50 gets 25.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") <= 20)
        {
            minY = 140f;
            maxY = 220f;
            minX = -20f;
            maxX = 20f;
        }
        else
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 96)
        {
            minY = 110f;
            maxY = 240f;
            minX = -30f;
            maxX = 50f;
        }
        else
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21)
        {
            minY = 110f;
            maxY = 240f;
            minX = -30f;
            maxX = 25f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Assigning a Vector2 sets roll to 0. Pitch goes through ClampAngle because Euler angles
        // read back in 0 to 360, so with minX -20 a pitch of 350 becomes -10 and stays. Yaw limits
        // are positive, so a plain clamp works there.
        transform.eulerAngles = new Vector2(ClampAngle(transform.eulerAngles.x, minX, maxX),
              Mathf.Clamp(transform.localEulerAngles.y, minY, maxY));
        if (!bow_Anim.IsPlaying("Pull"))
        {
            Debug.Log(isRotating);
            if (cam.fieldOfView <= 55)
            {
                // The interpolation factor is deltaTime*10, about 0.17 at 60 fps, so from 45 the
                // first frame adds about 1.7 degrees. Lerp never passes 55, so the easing keeps
                // running.
                cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, 55, Time.deltaTime * 10);
            }
        }
        if (!Object_Spawner.instance.pauseFlag && !GameObject.Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.activeSelf && !ChildCamEnable && !Bonus_Points.instance.bonus_panel.activeSelf)
        {

            if (Input.GetMouseButtonDown(0))
            {
                // Presses count only while Arrow_Count differs from noOfArrows.
                if (Object_Spawner.instance.Arrow_Count != Object_Spawner.instance.noOfArrows)
                {
                    if (!EventSystem.current.IsPointerOverGameObject())
                    {
                        // Input.GetTouch(0) throws when there are no touches, so a mouse without a
                        // touch skips this check.
                        if (Input.touchCount == 0 || !EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                        {
                            mouseOrigin = Input.mousePosition;
                            bow_Anim.Play("Pull");
                            // Stays true until left-button release, so rotation and the raycast
                            // run every frame in between.
                            isRotating = true;
                            startTime = Time.time;
                            musicController.instance.Sound_Play(6);
                        }
                    }
                }
            }

            if (Input.GetMouseButtonDown(1))
            {
                mouseOrigin = Input.mousePosition;
                isPanning = true;
            }
            if (!Input.GetMouseButton(1))
                isPanning = false;

            if (!Input.GetMouseButton(2))
                isZooming = false;


            if (Input.GetMouseButtonUp(0))
            {
                isRotating = false;
            }


            if (isRotating)
            {
                    // Zoom, rotation and the raycast apply only while Pull plays.
                    if (bow_Anim.IsPlaying("Pull"))
                    {
                        if (cam.fieldOfView >= 45)
                        {
                            cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, 45, Time.deltaTime * 10);
                        }
                    if (Input.touchCount == 0 || !EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        shoot = true;
                        Vector3 pos = Input.mousePosition;
                        // mouseOrigin is fixed at the press, so this is the total offset, not a
                        // per-frame step. Holding the pointer 10% of the screen right of the press
                        // point (delta.x 0.1) with turnSpeed 4 turns 0.4 degrees every frame.
                        Vector3 delta = Camera.main.ScreenToViewportPoint(pos - mouseOrigin);
                        // Pitch turns about the camera's own right axis; the next line turns yaw
                        // about world up, so yaw does not tilt the horizon.
                        transform.RotateAround(transform.position, transform.right, delta.y * turnSpeed);
                        transform.RotateAround(transform.position, Vector3.up, delta.x * turnSpeed);
                    }

                    // A viewport z of 0 puts the ray start at the camera itself, at screen centre.
                    rayOrigin = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
                     
                    // Only colliders on touchInputMask layers within 500 units count. A miss turns
                    // the mini-map off at any level, but a hit at levels up to 20 leaves it
                    // unchanged.
                    if (Physics.Raycast(rayOrigin, Camera.main.transform.forward, out hit, 500, touchInputMask))
                    {
                        if (PlayerPrefs.GetInt("LoadedLevelNumber") > 20)
                        {
                            if (hit.collider.tag == "Obstacle")
                            {
                                arrowSpawn.instance.miniMap_Off();
                            }
                            else
                            if (hit.collider.tag == "bird")
                            {
                                arrowSpawn.instance.miniMap_Cam.transform.LookAt(hit.point);
                                // Puts the close-up camera along the view direction from the main
                                // camera, 10 units short of the hit distance.
                                arrowSpawn.instance.miniMap_Cam.transform.position = Camera.main.transform.position + Camera.main.transform.forward * (hit.distance - 10);
                                arrowSpawn.instance.miniMap_On();
                            }
                            else
                            {
                                arrowSpawn.instance.miniMap_Off();
                            }
                        }

                    }
                    else
                    {
                        arrowSpawn.instance.miniMap_Off();

                    }
                  }


              }


          }
      
    }

    /// <summary>
    /// Wraps angles read in 0 to 360 into ranges that cross zero or lie above it, then clamps.
    /// </summary>
    private static float ClampAngle(float angle, float min, float max)
    {
        // For a range like -20 to 20, an out-of-range angle is shifted down by 360. If still
        // outside, the nearer bound by shortest angular distance wins: 200 becomes -160, which is
        // 140 from -20 and 180 from 20, so -20 is returned.
        if (min < 0 && max > 0 && (angle > max || angle < min))
        {
            angle -= 360;
            if (angle > max || angle < min)
            {
                if (Mathf.Abs(Mathf.DeltaAngle(angle, min)) < Mathf.Abs(Mathf.DeltaAngle(angle, max)))
                    return min;
                return max;
            }
        }
        else if (min > 0 && (angle > max || angle < min))
        {
            angle += 360;
            if (angle > max || angle < min)
            {
                if (Mathf.Abs(Mathf.DeltaAngle(angle, min)) < Mathf.Abs(Mathf.DeltaAngle(angle, max)))
                    return min;
                return max;
            }
        }
        // Angles that were in range after the shift, or any range with a zero or negative min and
        // no zero crossing, get a plain clamp.
        if (angle < min)
            return min;
        else if (angle > max)
            return max;
        return angle;
    }
}
