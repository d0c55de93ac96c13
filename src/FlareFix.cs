using UnityEngine;

/// <summary>
/// Dims or hides this object's LensFlare when it is off-screen or blocked, and moves it to layer 1
/// after enough visible frames.
/// </summary>
[ExecuteInEditMode]
public class FlareFix : MonoBehaviour
{
    public GameObject mainCamera;
    public float coord1 = 1.2f;
    public float coord2 = -0.2f;
    public float falloff = 1;
    public float strength = 5;
    int count = 0;

    void Start()
    {
        //start with flare setup to disabled
        gameObject.layer = 0;
    }


    void Update()
    {
        Vector3 toTest = gameObject.transform.position - mainCamera.GetComponent<Camera>().transform.position;
        Vector3 toTestFromCam = mainCamera.GetComponent<Camera>().transform.position - gameObject.transform.position;
 
        // Depth along the camera's forward, not straight distance; it sets both the ray length
        // (clamped 0.01 to 20) and the brightness.
        float lookingAt = Vector3.Dot(toTest, mainCamera.GetComponent<Camera>().transform.forward);

        //position on screen, check if visible at all
        Vector3 s = mainCamera.GetComponent<Camera>().WorldToViewportPoint(gameObject.transform.position);
        // The viewport spans 0..1, so the defaults 1.2 and -0.2 keep the flare live 0.2 beyond
        // each screen edge.
        if (s.x > coord1 || s.x < coord2 || s.y < coord2 || s.y > coord1)
        {  //position outside of view
            gameObject.GetComponent<LensFlare>().brightness = 0;
        }
        else if (Physics.Raycast(gameObject.transform.position, toTestFromCam.normalized, Mathf.Clamp(lookingAt, 0.01f, 20f)))  //position inside of view check clearance
        {
            gameObject.GetComponent<LensFlare>().brightness = 0;  //something in the way -> not visible
        }
        else
        {  //set brightness
            // Example: strength 5, falloff 1 and depth 2 give 5/2-1 = 1.5; brightness reaches 0 at
            // depth 5.
            gameObject.GetComponent<LensFlare>().brightness = strength / (lookingAt * falloff + 0) - 1;
            // Counts visible frames, capped at 50; once past 20 the layer switch below holds,
            // since nothing resets count.
            if (count < 50)
                count++;

        }
        if (count > 20)
        {
            gameObject.layer = 1;
        }





    }
}
