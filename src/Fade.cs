/*
 * Fades a renderer's shared material through its color alpha over the node's time span, after
 * setting the material's emission to fadeColor.
 */
using UnityEngine;

public class Fade : TimedNode
{
	public Mode mode;
	public Color fadeColor;

	float opacity;

	public override void Enter ()
	{
		GetComponent<Renderer> ().sharedMaterial.SetColor ("_EmissionColor", new Color (fadeColor.r, fadeColor.g, fadeColor.b));
		GetComponent<Renderer> ().sharedMaterial.EnableKeyword ("_EMISSION");

		// FadeIn starts at alpha 1 and falls to 0; FadeOut starts at 0 and rises to 1.
		if (mode == Mode.FadeIn) {
			opacity = 1.0f;
		} else {
			opacity = 0.0f;
		}

		// Works on sharedMaterial, so every renderer using this material fades together.
		SetAlpha (GetComponent<Renderer> ().sharedMaterial, opacity);
	}

	public override void Apply (float time)
	{
		if (mode == Mode.FadeIn) {
			// Mathf.Lerp clamps its factor, so alpha stays within 0..1 even outside the span.
			opacity = Mathf.Lerp (1f, 0f, time.Remap (start_seconds, end_seconds, 0f, 1f));

		}

		if (mode == Mode.FadeOut) {
			opacity = Mathf.Lerp (0f, 1f, time.Remap (start_seconds, end_seconds, 0f, 1f));
		}

		SetAlpha (GetComponent<Renderer> ().sharedMaterial, opacity);
	}

	public override void Leave ()
	{
		// Leaving always resets alpha to 0, whichever mode ran.
		opacity = 0f;
		SetAlpha (GetComponent<Renderer> ().sharedMaterial, opacity);
	}

	void SetAlpha (Material material, float value)
	{
		Color c = material.color;
		c.a = value;
		material.color = c;
	}
}
