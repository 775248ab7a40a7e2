using UnityEngine;

/// <summary>
/// Sends the touch messages that ButtonFor3d answers. A ray from the finger through this camera finds
/// the object under it: OnTouchDown when the finger goes down on it, OnTouchStay while it stays there,
/// OnTouchUp when it lifts and OnTouchExit when it slides off.
/// </summary>
public class TouchInput : MonoBehaviour
{
    GameObject touched;

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (touched != null)
            {
                touched.SendMessage("OnTouchUp", SendMessageOptions.DontRequireReceiver);
            }
            touched = null;
            return;
        }
        if (Input.touchCount == 0)
        {
            return;
        }
        RaycastHit hit;
        GameObject under = null;
        if (Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position), out hit, 1000f))
        {
            under = hit.transform.gameObject;
        }
        if (Input.GetMouseButtonDown(0))
        {
            touched = under;
            if (touched != null)
            {
                touched.SendMessage("OnTouchDown", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (touched != null)
        {
            if (under == touched)
            {
                touched.SendMessage("OnTouchStay", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                touched.SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
                touched = null;
            }
        }
    }
}
