/*
 * Tests for the lighting scripts. Each test builds GameObjects in code, sets the fields a scene
 * would set, and plays frames through Scene.Run at Scene.Step (1/16 s), checking state after every
 * frame. The controller test drives four LightControllers with two fixtures each. The flare test
 * places flares around a camera with a collider in the way of one. The moving-head test compares
 * transforms with closed-form sine and cosine curves of the frame time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LightTests
{
	/// <summary>
	/// Fixtures start green, so seeing red or blue on a colour-bump fixture shows that the
	/// controller wrote the colour.
	/// </summary>
	static readonly Color red = new Color (1, 0, 0), blue = new Color (0, 0, 1);

	[Fact]
	public void LightControllerSwitchesOrSwapsItsFixturesOncePerIntervalByMode ()
	{
		// Strobe, Bump and ColorBump switch every 0.5 s. RandomStrobe gets Scene.Step, so it can
		// change on every frame, which the on/off tally below depends on.
		Light[] strobe = Fixtures (LightMode.Strobe, 0.5f), bump = Fixtures (LightMode.Bump, 0.5f);
		Light[] colour = Fixtures (LightMode.ColorBump, 0.5f), random = Fixtures (LightMode.RandomStrobe, Scene.Step);
		// Slot i belongs to random fixture i. A slot is set true once that fixture has been seen
		// lit, or dark, in any frame.
		bool[] seenOn = new bool[2], seenOff = new bool[2];
		Scene.Run (4, t => {
			foreach (Light light in strobe.Concat (bump).Concat (colour).Concat (random)) {
				LensFlare flare = light.GetComponent<LensFlare> ();
				// Comparing tuples checks enabled and colour together, for every fixture in all
				// four modes, on every frame.
				Assert.Equal ((light.enabled, light.color), (flare.enabled, flare.color));
			}
			for (int i = 0; i < 2; i++) {
				seenOn [i] |= random [i].enabled;
				seenOff [i] |= !random [i].enabled;
			}
			// The first tick comes after one interval: all on, even fixtures lit, colours in order.
			if (t == 0.5f || t == 1) {
				// On the first tick every strobe is on, bump is [off, on] and colours are [red,
				// blue]. On the second tick strobes are off and both pairs swap, for example bump
				// becomes [on, off].
				bool first = t == 0.5f;
				Assert.True (strobe.All (l => l.enabled == first));
				Assert.Equal (new[] { !first, first }, bump.Select (l => l.enabled));
				Assert.Equal (first ? new[] { red, blue } : new[] { blue, red }, colour.Select (l => l.color));
			}
		});
		// All four flags must be true, so a random fixture stuck on or off for the whole 4 s
		// fails.
		Assert.Equal (new[] { true, true, true, true }, seenOn.Concat (seenOff));
	}

	/// <summary>
	/// Returns the controller's own array, so the caller reads the same Light instances the
	/// controller switches.
	/// </summary>
	static Light[] Fixtures (LightMode mode, float interval)
	{
		LightController controller = new GameObject ().AddComponent<LightController> ();
		controller.lightMode = mode;
		controller.interval = interval;
		controller.color1 = red;
		controller.color2 = blue;
		controller.fixtures = new Light[2];
		for (int i = 0; i < 2; i++) {
			GameObject fixture = new GameObject ();
			controller.fixtures [i] = fixture.AddComponent<Light> ();
			controller.fixtures [i].color = new Color (0, 1, 0);
			// The flare sits on the fixture's own object, which is the component the per-frame
			// check compares against its Light.
			fixture.AddComponent<LensFlare> ();
		}
		return controller.fixtures;
	}

	[Fact]
	public void FlareFixHidesOffScreenAndBlockedFlaresAndDimsVisibleOnesByDepth ()
	{
		// The camera is at the origin looking along +z. Clear is straight ahead at depth 4.
		// OffScreen at x = 100 is far outside the view. The line to blocked at (0,2,4) passes its
		// midpoint (0,1,2), the wall sphere's centre.
		GameObject camera = new GameObject ();
		camera.AddComponent<Camera> ();
		FlareFix clear = Flare (camera, new Vector3 (0, 0, 4)), offScreen = Flare (camera, new Vector3 (100, 0, 4)), blocked = Flare (camera, new Vector3 (0, 2, 4));
		GameObject wall = new GameObject ();
		wall.transform.position = new Vector3 (0, 1, 2);
		wall.AddComponent<SphereCollider> ().radius = 0.25f;
		// Two seconds is 32 frames, enough to pass the 20-frame layer threshold at 20 × 1/16 =
		// 1.25 s.
		Scene.Run (2, t => {
			// strength 5 / depth 4 - 1
			Assert.Equal (new[] { 0.25f, 0, 0 }, new[] { clear, offScreen, blocked }.Select (f => f.GetComponent<LensFlare> ().brightness));
			// Start sets layer 0; 1 once more than 20 visible frames have run.
			Assert.Equal ((t < 20 * Scene.Step ? 0 : 1, 0), (clear.gameObject.layer, offScreen.gameObject.layer));
		});
	}

	static FlareFix Flare (GameObject camera, Vector3 position)
	{
		GameObject flare = new GameObject ();
		flare.transform.position = position;
		// Layer 5 is neither value the test expects, so reading 0 or 1 shows that FlareFix wrote
		// the layer.
		flare.layer = 5;
		flare.AddComponent<LensFlare> ();
		FlareFix fix = flare.AddComponent<FlareFix> ();
		fix.mainCamera = camera;
		return fix;
	}

	[Fact]
	public void MovingHeadsPanAndTiltWithinTheirSizeWhileGobosAndRotatorsTurn ()
	{
		garnefen_movinghead_pan pan = new GameObject ().AddComponent<garnefen_movinghead_pan> ();
		garnefen_movinghead_tilt tilt = new GameObject ().AddComponent<garnefen_movinghead_tilt> ();
		// Turning off the random offset and fixing offset at 0.5 makes the phase known, giving yaw
		// cos(0.8t + 0.5) × 50 and pitch sin(t + 0.5) × 20.
		pan.randomOffset = tilt.randomOffset = false;
		pan.offset = tilt.offset = 0.5f;
		Transform gobo = new GameObject ().AddComponent<garnefen_movinghead_goborotate> ().transform;
		rotator spinner = new GameObject ().AddComponent<rotator> ();
		spinner.rotation = new Vector3 (0, 90, 0);
		Scene.Run (1, t => {
			// Counts the update at time 0 as well. At t = 0.5 that is 9 updates: the gobo sits at
			// -19.8° about z, and the spinner at 9 × Step × 90 = 50.625° about y.
			int updates = (int)(t / Scene.Step) + 1;
			Scene.Near (Quaternion.Euler (0, Mathf.Cos (t * 0.8f + 0.5f) * 50, 0), pan.transform.localRotation);
			Scene.Near (Quaternion.Euler (Mathf.Sin (t + 0.5f) * 20, 0, 0), tilt.transform.localRotation);
			Scene.Near (Quaternion.Euler (0, 0, updates * -2.2f), gobo.localRotation);
			Scene.Near (Quaternion.Euler (0, updates * Scene.Step * 90, 0), spinner.transform.localRotation);
		});
	}
}
