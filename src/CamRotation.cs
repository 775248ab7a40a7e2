/*
 * Only declares a static instance slot and a bow Animation field.
 */
using UnityEngine;

public class CamRotation : MonoBehaviour {
    public static CamRotation instance;
    public Animation bow_Anim;
   
}
