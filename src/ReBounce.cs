/*
 * On each collision, pushes its rigidbody against the relative velocity, scaled by amount.
 */
using UnityEngine;

public class ReBounce : MonoBehaviour
{
	[SerializeField] float amount;
	
	void OnCollisionEnter (Collision other)
	{
		GetComponent<Rigidbody> ().AddForce (-other.relativeVelocity * amount);
	}
}
