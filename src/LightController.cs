/*
 * Every interval seconds, switches a set of lights according to lightMode, toggling a bump flag at
 * each step so patterns alternate. Strobe turns all fixtures on or off together, RandomStrobe
 * picks each one at random, Bump drives odd and even fixtures in opposite phase, and ColorBump
 * swaps color1 and color2 between them. Each light's LensFlare is kept in step with its light.
 */
using UnityEngine;

public class LightController : MonoBehaviour
{
	public LightMode lightMode;
	public Light[] fixtures;
	public Color color1, color2;
	public float interval = 0.857f;
	public float intensity = 1.0f;
		
	private float previousTime;
	/// <summary>
	/// Starts false, so the first Strobe step turns all lights on.
	/// </summary>
	private bool bump = false;
		
	void Start ()
	{
		previousTime = Time.time;
		foreach (Light light in fixtures) {
			// Copies each light's color to its flare once; a LensFlare is expected on every
			// fixture.
			light.GetComponent<LensFlare> ().color = light.color;
		}
	}
		
	void Update ()
	{
		if (Time.time >= previousTime + interval) {			
			switch (lightMode) {
			case LightMode.Strobe:
				foreach (Light light in fixtures) {
						
					if (bump) {
						light.enabled = false;
						light.GetComponent<LensFlare> ().enabled = false;
					} else {
						light.enabled = true;
						light.GetComponent<LensFlare> ().enabled = true;
					}
						
				}
				break;
			case LightMode.RandomStrobe:
				foreach (Light light in fixtures) {
					// Each fixture and its flare are switched on or off together, at random.
					bool on = Random.value < 0.5f;
					light.enabled = on;
					light.GetComponent<LensFlare> ().enabled = on;
				}
				break;
			case LightMode.Bump:
				int i = 0;
				foreach (Light light in fixtures) {						
					// The counter is 1-based after increment, so the 2nd, 4th, … fixtures are on
					// while bump is false and the 1st, 3rd, … while it is true.
					if (++i % 2 == 0) {
						if (bump) {
							light.enabled = false;
							light.GetComponent<LensFlare> ().enabled = false;
						} else {
							light.enabled = true;
							light.GetComponent<LensFlare> ().enabled = true;
						}
					} else {
						if (bump) {
							light.enabled = true;
							light.GetComponent<LensFlare> ().enabled = true;
						} else {
							light.enabled = false;
							light.GetComponent<LensFlare> ().enabled = false;
						}
					}
				}
				break;
			case LightMode.ColorBump:
				int j = 0;
				foreach (Light light in fixtures) {						
					if (++j % 2 == 0) {
						if (bump) {
							light.color = color1;
						} else {
							light.color = color2;
						}
					} else {
						if (bump) {
							light.color = color2;
						} else {
							light.color = color1;
						}
					}
					light.GetComponent<LensFlare> ().color = light.color;			
				}
				break;
			}
				
				
				
			bump = !bump;
			// Advancing by interval instead of resetting to Time.time keeps steps on a fixed grid;
			// after a long frame, later frames catch up one step each.
			previousTime += interval;
		}
	}
		
}
