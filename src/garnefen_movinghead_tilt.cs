using UnityEngine;

public class garnefen_movinghead_tilt : MonoBehaviour {

    public float offset;
    float randomtilt;

    public float size = 20; //the range of the movement in degrees; 20=+-20° ; from -20 to 20 = 40° 

    public float speed=1; //the speed at which the spot moves around the x axis (tilt)
	
    //randomize offset at start
    public bool randomOffset = true;

    void Start() {
        if (randomOffset) {
            // A random phase stops all heads tilting in unison.
            randomtilt = Random.Range(0f, 1000f);
        }
        else {
            randomtilt = offset;
        }
    }
    
    void Update () {
   
        // Sine bounds the tilt to plus or minus size; 20 gives -20 to 20 degrees.
        float rot = Mathf.Sin(Time.time * speed  + randomtilt) * size;
        transform.localRotation = Quaternion.Euler(rot, 0, 0);
	}
}
