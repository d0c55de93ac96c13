/*
 * Tests the timed nodes. Each places a TimedNode subclass with start and end seconds through
 * Scene.Node, fills its fields (private ones by reflection through Scene.Set and Scene.Structs),
 * then plays the show with Scene.Show and checks the effect frame by frame. Time moves in exact
 * steps of 1/16 s, so equality checks such as t == 1.125f land on real frame times.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class NodeTests
{
	[Fact]
	public void ActiveShowsObjectAndRenderersOnEachSpanActiveQueuedAndVisibleSwitchOneOfThem ()
	{
		// One object carries two Active nodes (0.5–1 and 1.5–2). The child's Renderer shows that
		// renderers below the object are switched as well.
		GameObject shown = new GameObject (), child = new GameObject ();
		child.transform.parent = shown.transform;
		Renderer childRenderer = child.AddComponent<Renderer> ();
		Scene.Node<Active> (0.5f, 1, shown);
		Scene.Node<Active> (1.5f, 2, shown);
		// The queued renderer starts disabled and must stay so, because ActiveQueued switches only
		// the object. Visible does the opposite: the object stays active and only the renderer
		// toggles.
		Renderer queued = Scene.Node<ActiveQueued> (0.5f, 1).gameObject.AddComponent<Renderer> ();
		queued.enabled = false;
		Renderer visible = Scene.Node<Visible> (0.5f, 1).gameObject.AddComponent<Renderer> ();
		Scene.Show (2.5f, t => {
			// Span ends are exclusive here, so at t = 1 the child is already hidden.
			bool first = t >= 0.5f && t < 1, either = first || t >= 1.5f && t < 2;
			Assert.Equal (either, child.activeInHierarchy);
			Assert.Equal (either, childRenderer.enabled);
			Assert.Equal (first, queued.gameObject.activeSelf);
			Assert.False (queued.enabled);
			Assert.True (visible.gameObject.activeSelf);
			Assert.Equal (first, visible.enabled);
		});
	}

	[Fact]
	public void ShotsCameraIsOnOnlyWithinItsSpan ()
	{
		Camera camera = new GameObject ().AddComponent<Camera> ();
		Scene.Node<Shot> (0.5f, 1, camera.gameObject);
		// The camera is enabled only for 0.5 ≤ t < 1.
		Scene.Show (1.5f, t => Assert.Equal (t >= 0.5f && t < 1, camera.enabled));
	}

	[Fact]
	public void FadeSetsTheEmissionAndRunsTheAlphaOverItsSpanInBothModes ()
	{
		// Both fades run from 1 to 1.5 s. At t = 1.125, a quarter in, the test expects FadeIn's
		// alpha at 0.75 and FadeOut's at 0.25. The emission colour is fadeColor without its 0.5
		// alpha. From 1.5 s on, both alphas are 0.
		Material fadeIn = Faded (Mode.FadeIn), fadeOut = Faded (Mode.FadeOut);
		Scene.Show (2, t => {
			if (t == 1.125f) {
				Assert.Equal (new Color (1, 0.5f, 0), fadeIn.GetColor ("_EmissionColor"));
				Assert.True (fadeIn.IsKeywordEnabled ("_EMISSION"));
				Assert.Equal (0.75f, fadeIn.color.a);
				Assert.Equal (0.25f, fadeOut.color.a);
			}
			if (t >= 1.5f)
				Assert.Equal ((0f, 0f), (fadeIn.color.a, fadeOut.color.a));
		});
	}

	static Material Faded (Mode mode)
	{
		Fade fade = Scene.Node<Fade> (1, 1.5f);
		fade.mode = mode;
		fade.fadeColor = new Color (1, 0.5f, 0, 0.5f);
		// The material is assigned as sharedMaterial, so the test reads the same instance the node
		// writes.
		return fade.gameObject.AddComponent<Renderer> ().sharedMaterial = new Material ();
	}

	[Fact]
	public void LinearAnimationMovesItsTargetFromStartToEnd ()
	{
		// The span is 1–2 s. The start is a fresh transform at the origin and the end is (4,0,0)
		// turned 90°, so halfway at t = 1.5 the target is at (2,0,0) turned 45°. After the show it
		// rests at the end.
		LinearAnimation node = Scene.Node<LinearAnimation> (1, 2);
		Transform target = new GameObject ().transform, end = new GameObject ().transform;
		end.position = new Vector3 (4, 0, 0);
		end.rotation = Quaternion.Euler (0, 90, 0);
		Scene.Set (node, "start", new GameObject ().transform);
		Scene.Set (node, "end", end);
		Scene.Set (node, "target", target);
		Scene.Show (2, t => {
			if (t == 1.5f) {
				Scene.Near (new Vector3 (2, 0, 0), target.position);
				Scene.Near (Quaternion.Euler (0, 45, 0), target.rotation);
			}
		});
		Scene.Near (end.position, target.position);
	}

	[Fact]
	public void SimpleAnimationSortsItsKeysAndPosesBeforeBetweenAndAfterThem ()
	{
		// The span is 0–4 s, so progress is t / 4. Keys are given out of order (0.75, then 0.25).
		// At t = 0.5 (progress 0.125) the pose is the 0.25 key. At t = 2 it is halfway between the
		// keys. At t = 3.5 (progress 0.875) it holds the 0.75 key.
		SimpleAnimation node = Scene.Node<SimpleAnimation> (0, 4);
		node.keys = new[] {
			new SimpleAnimation.Transform { time = 0.75f, translation = new Vector3 (2, 2, 0), rotation = new Vector3 (0, 90, 0), scale = new Vector3 (2, 2, 2) },
			new SimpleAnimation.Transform { time = 0.25f }
		};
		Transform pose = node.transform;
		Scene.Show (4, t => {
			if (t == 0.5f)
				Scene.Near (new Vector3 (0, 0, 0), pose.localPosition);
			if (t == 2) {
				Scene.Near (new Vector3 (1, 1, 0), pose.localPosition);
				Scene.Near (Quaternion.Euler (0, 45, 0), pose.localRotation);
				Scene.Near (new Vector3 (1.5f, 1.5f, 1.5f), pose.localScale);
			}
			if (t == 3.5f)
				Scene.Near (new Vector3 (2, 2, 0), pose.localPosition);
		});
	}

	[Fact]
	public void MaterialAnimationSetsFloatColourAndVectorPropertiesByTheirKeys ()
	{
		MaterialAnimation node = Scene.Node<MaterialAnimation> (0, 4);
		Material material = new Material ();
		Scene.Set (node, "target", material);
		// _Glow gives the worked values: 2 before the first key, (2 + 8) / 2 = 5 halfway, and 8
		// after the last key.
		Scene.Set (node, "floatAnimations", Track ("Float", "_Glow", 2f, 8f));
		Scene.Set (node, "colorAnimations", Track ("Color", "_Tint", new Color (0, 0, 0), new Color (1, 1, 1)));
		Scene.Set (node, "vectorAnimations", Track ("Vector", "_Wind", new Vector4 (0, 0, 0, 0), new Vector4 (4, 0, 0, 8)));
		// Keys at progress 0.25 and 0.75: before, halfway between and after them.
		Scene.Show (4, t => {
			if (t == 0.5f)
				Assert.Equal (2f, material.GetFloat ("_Glow"));
			if (t == 2) {
				Assert.Equal (5f, material.GetFloat ("_Glow"));
				Assert.Equal (new Color (0.5f, 0.5f, 0.5f), material.GetColor ("_Tint"));
				Assert.Equal (new Vector4 (2, 0, 0, 4), material.GetVector ("_Wind"));
			}
			if (t == 3.5f) {
				Assert.Equal (8f, material.GetFloat ("_Glow"));
				Assert.Equal (new Vector4 (4, 0, 0, 8), material.GetVector ("_Wind"));
			}
		});
	}

	/// <summary>
	/// Builds a one-element array of the private nested kind + "Track" struct. Its keys field is an
	/// array of kind + "Key" structs at parameters 0.25 and 0.75, holding first and last.
	/// </summary>
	static System.Array Track (string kind, string attribute, object first, object last)
	{
		System.Type owner = typeof (MaterialAnimation);
		return Scene.Structs (owner, kind + "Track", new object[] { "attribute", attribute, "keys", Scene.Structs (owner, kind + "Key",
			new object[] { "parameter", 0.25f, "value", first }, new object[] { "parameter", 0.75f, "value", last }) });
	}

	[Fact]
	public void PlayTakeAnimationPosesTheObjectByItsClipAtNodeProgress ()
	{
		// The span is 1–2 s and the clip moves x from 0 to 8 over 4 s. At t = 1.25, progress is
		// 0.25, which maps to clip time 1 and x = 2.
		PlayTakeAnimation node = Scene.Node<PlayTakeAnimation> (1, 2);
		AnimationClip clip = new AnimationClip ();
		clip.AddKey (0, new Vector3 (0, 0, 0));
		clip.AddKey (4, new Vector3 (8, 0, 0));
		node.gameObject.AddComponent<Animation> ().AddClip (clip, "Take 001");
		Scene.Show (2, t => {
			if (t == 1.25f)
				Scene.Near (new Vector3 (2, 0, 0), node.transform.localPosition);
		});
	}

	[Fact]
	public void QueueOnOffKeepsEachObjectActiveWhileOneOfItsWindowsCoversTheTime ()
	{
		GameObject x = new GameObject (), y = new GameObject ();
		// Windows are inclusive at both ends. y has overlapping windows 1–2 and 1.5–2.5, so it
		// stays active without a gap from 1 to 2.5.
		Scene.Set (Scene.Node<QueueOnOff> (0, 3), "entries", Scene.Structs (typeof (QueueOnOff), "Entry",
			new object[] { "node", x, "start", 0.5f, "end", 1f },
			new object[] { "node", y, "start", 1f, "end", 2f },
			new object[] { "node", y, "start", 1.5f, "end", 2.5f }));
		Scene.Show (3, t => {
			Assert.Equal (t >= 0.5f && t <= 1, x.activeSelf);
			Assert.Equal (t >= 1 && t <= 2.5f, y.activeSelf);
		});
	}

	[Fact]
	public void HupfburgWiggleLoopWigglesPositionAndScaleWithTime ()
	{
		HupfburgWiggleLoop node = Scene.Node<HupfburgWiggleLoop> (0, 2);
		Scene.Show (2, t => {
			// At t = 0 the sines are 0, so the node rests at the origin with unit scale.
			float wiggle = Mathf.Sin (t * 7);
			Scene.Near (new Vector3 (0, wiggle * 0.01f, Mathf.Sin (t * 2.1f) * 0.1f), node.transform.localPosition);
			Scene.Near (new Vector3 (1 + wiggle * 0.1f, 1 + wiggle * 0.1f, 1), node.transform.localScale);
		});
	}

	[Fact]
	public void SchedulerSwitchesAtMostTwentyObjectsACallDeepestFirst ()
	{
		// The hierarchy has 23 objects: root, middle and 21 leaves. At 0.5 s only 20 leaves, the
		// deepest level, come on. One frame later, at 0.5625 s, the last leaf, the middle and the
		// root follow.
		GameObject root = new GameObject (), middle = new GameObject ();
		middle.transform.parent = root.transform;
		List<GameObject> leaves = new List<GameObject> ();
		for (int i = 0; i < 21; i++) {
			leaves.Add (new GameObject ());
			leaves [i].transform.parent = middle.transform;
		}
		Scene.Node<ActiveQueued> (0.5f, 2, root);
		Scene.Show (1, t => {
			if (t == 0)
				Assert.False (root.activeSelf || leaves.Any (l => l.activeSelf));
			if (t == 0.5f)
				Assert.Equal ((20, false, false), (leaves.Count (l => l.activeSelf), middle.activeSelf, root.activeSelf));
			if (t == 0.5625f)
				Assert.True (root.activeSelf && middle.activeSelf && leaves.All (l => l.activeSelf));
		});
	}
}
