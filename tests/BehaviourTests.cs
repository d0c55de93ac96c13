using System.Linq;
using UnityEngine;
using Xunit;

public class BehaviourTests
{
	[Fact]
	public void AidskutnegerjodenStartsEachChildsTakeAtARandomPoint ()
	{
		GameObject group = new GameObject ();
		group.AddComponent<Aidskutnegerjoden> ();
		AnimationState[] takes = new AnimationState[3];
		for (int i = 0; i < 3; i++) {
			AnimationClip clip = new AnimationClip ();
			clip.AddKey (0, new Vector3 (0, 0, 0));
			clip.AddKey (2, new Vector3 (1, 0, 0));
			Animation animation = new GameObject ().AddComponent<Animation> ();
			animation.transform.parent = group.transform;
			animation.AddClip (clip, "Take 001");
			takes [i] = animation ["Take 001"];
		}
		// Running to time 0 gives a single frame, so each take's time must already be random after
		// Start: each must lie in [0, 1) and no two may be the same.
		Scene.Run (0, t => { });
		Assert.All (takes, take => Assert.True (take.normalizedTime >= 0 && take.normalizedTime < 1));
		Assert.Equal (3, takes.Select (take => take.normalizedTime).Distinct ().Count ());
	}

	[Fact]
	public void ApplyPostEffectRunsTheEnabledCamerasImageThroughItsMaterialEachFrame ()
	{
		Material material = new Material { color = new Color (0.5f, 1, 0.25f) };
		RenderTexture shown = Image (material, true), off = Image (material, false);
		Scene.Run (Scene.Step, t => {
			// On the first frame the image is the background times the material colour, (1, 0.5,
			// 1) × (0.5, 1, 0.25) = (0.5, 0.5, 0.25). Once the colour is white, the image is the
			// background unchanged.
			Assert.Equal (t == 0 ? new Color (0.5f, 0.5f, 0.25f) : new Color (1, 0.5f, 1), shown.color);
			// A disabled camera's target is never written, so it keeps the default colour.
			Assert.Equal (default (Color), off.color);
			material.color = Color.white;
		});
	}

	static RenderTexture Image (Material material, bool enabled)
	{
		Camera camera = new GameObject ().AddComponent<Camera> ();
		camera.enabled = enabled;
		camera.backgroundColor = new Color (1, 0.5f, 1);
		camera.targetTexture = new RenderTexture ();
		Scene.Set (camera.gameObject.AddComponent<ApplyPostEffect> (), "mtl", material);
		return camera.targetTexture;
	}

	[Fact]
	public void ReBouncePushesTheBodyBackOnTheFrameItTouches ()
	{
		GameObject ball = new GameObject (), wall = new GameObject ();
		ball.AddComponent<SphereCollider> ();
		wall.AddComponent<SphereCollider> ();
		wall.transform.position = new Vector3 (1.5f, 0, 0);
		Rigidbody body = ball.AddComponent<Rigidbody> ();
		body.velocity = new Vector3 (1, 0, 0);
		Scene.Set (ball.AddComponent<ReBounce> (), "amount", 100f);
		Scene.Run (1, t => {
			// The spheres first touch on the physics step at 0.5 s; the force lands on the next one.
			if (t == 0.5f)
				Assert.Equal (1f, body.velocity.x);
			// One step of the force is 100 × 1/16 = 6.25, which takes the velocity from 1 to
			// -5.25.
			if (t == 0.5f + Scene.Step)
				Assert.Equal (1 - 100 * Scene.Step, body.velocity.x);
		});
	}
}
