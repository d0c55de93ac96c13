/*
 * Spins the object each frame by rotation degrees per second, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class rotator : MonoBehaviour {

    public Vector3 rotation;

	void Update () {       
		transform.Rotate( rotation * Time.deltaTime );
	}
}
