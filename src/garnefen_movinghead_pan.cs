using UnityEngine;

[ExecuteInEditMode]
public class garnefen_movinghead_pan : MonoBehaviour {

    public float offset;
    float randompan;

    public float speed=0.8f; //the speed at which the spot moves around the y axis (pan)
    public float size = 50; //the range of the movement 50=+-50° ; so from -50 to 50 = 100 °

    //randomize offset at start
    public bool randomOffset = true;

    void Start() {
        if (randomOffset) {
            // A phase between 0 and 1000 radians keeps heads with equal speed out of step.
            randompan = Random.Range(0f, 1000f);
        } else {
            randompan = offset;
        }
    }

    void Update () {

      
        // Cosine keeps the angle within plus or minus size; with size 50 it swings from -50 to 50
        // degrees.
        float rot = Mathf.Cos(Time.time * speed + randompan) * size;
        transform.localRotation = Quaternion.Euler(0, rot,0);
	}
}
