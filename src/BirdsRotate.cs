using UnityEngine;

public class BirdsRotate : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {

        // Turns about the Y axis at 50 degrees per second. Scaling by deltaTime keeps the speed
        // the same at any frame rate.
        transform.Rotate(0f, Time.deltaTime * -50f, 0f);

    }
    
}
