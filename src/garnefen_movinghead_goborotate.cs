using UnityEngine;

public class garnefen_movinghead_goborotate : MonoBehaviour
{
    // the rotation of the gobo in degrees per frame

    public float rotation = -2.2f;

    void Update()
    {
        // Per frame, not per second, so spin speed follows frame rate.
        transform.Rotate(0, 0, rotation);


    }
}
