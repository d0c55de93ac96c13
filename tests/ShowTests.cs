/*
 * Tests the show loop. Scene.Show plays music through MusicShotTimer, which fills Timeline.nodes
 * and drives Timeline's per-frame calls, and the show ends with the music. Probe nodes log each
 * Enter, Apply and Leave for checking.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShowTests
{
	[Fact]
	public void ShowRunsEachRegisteredNodeOnItsSpanAndQuitsWhenTheMusicEnds ()
	{
		Probe node = Scene.Node<Probe> (0.25f, 0.5f);
		Probe skipped = Scene.Node<Probe> (0.52f, 0.55f);
		// A node hidden in the hierarchy is expected never to be registered, so it logs nothing.
		Probe hidden = Scene.Node<Probe> (0, 1);
		hidden.hideFlags = HideFlags.HideInHierarchy;
		Scene.Show (1, t => {
			if (t == 0)
				Assert.Equal (new TimedNode[] { node, skipped }, Timeline.nodes);
		});
		Assert.Equal (1f, Time.time);
		Assert.Equal (new[] { ("Leave", 0f), ("Enter", 0.25f), ("Apply", 0.25f), ("Apply", 0.3125f), ("Apply", 0.375f), ("Apply", 0.4375f), ("Apply", 0.5f), ("Leave", 0.5f) }, node.log);
		// No frame falls inside 0.52 to 0.55: the frame that jumps past applies the end.
		Assert.Equal (new[] { ("Leave", 0f), ("Apply", 0.55f) }, skipped.log);
		Assert.Empty (hidden.log);
		Assert.Empty (Timeline.nodes);
	}

	[Fact]
	public void HoldingEscapeQuitsTheShow ()
	{
		Scene.Show (4, t => {
			if (t == 1)
				Input.Hold (KeyCode.Escape);
		});
		// Escape is held at t = 1, and the show stops on the next frame.
		Assert.Equal (1 + Scene.Step, Time.time);
	}

	[Fact]
	public void TimelineAppliesTheEndOnAJumpPastASpanAndTheStartOnAJumpBackBeforeIt ()
	{
		Probe node = Scene.Node<Probe> (1, 2);
		// Run(0) gives one frame. The nodes are cleared and re-registered, then times are fed
		// straight to Timeline.Update. Jumping 0.5 → 2.5 applies the end (2), 1.5 enters, and
		// jumping back to 0.5 applies the start (1) and leaves.
		Scene.Run (0, t => {
			Timeline.nodes.Clear ();
			node.OnCreate ();
			foreach (float time in new[] { 0.5f, 2.5f, 1.5f, 0.5f })
				Timeline.Update (time);
		});
		Assert.Equal (new[] { "Leave", "Apply 2", "Enter", "Apply 1.5", "Apply 1", "Leave" },
			node.log.Select (e => e.Item1 == "Apply" ? "Apply " + e.Item2.ToString (System.Globalization.CultureInfo.InvariantCulture) : e.Item1));
	}
}
