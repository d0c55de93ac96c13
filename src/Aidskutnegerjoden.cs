/*
 * At start, moves every child Animation's "Take 001" state to a random normalized time so the
 * animations run out of step.
 */
using UnityEngine;

public class Aidskutnegerjoden : MonoBehaviour
{
    void Start()
    {
        foreach(Animation animation in GetComponentsInChildren<Animation>())
            animation["Take 001"].normalizedTime = Random.value;
    }
	
    void Update()
    {
    }
}
