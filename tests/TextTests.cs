/*
 * Tests the letter effects: TextEffect spawning a word over its span, BouncyScroller spawning,
 * moving and dropping letters, and PooHelper's character numbering that picks sprites.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TextTests
{
	[Fact]
	public void TextEffectSpellsOutItsTextCentredOneLetterPerSlotAfterClearingOldLetters ()
	{
		// The span is 2 s for 4 characters, so a letter spawns every 0.5 s, the first at 0.5625 s.
		TextEffect node = Scene.Node<TextEffect> (0.5f, 2.5f);
		// This stray SpriteRenderer child must be gone by the first count, which includes only
		// spawned letters.
		new GameObject ("left over").AddComponent<SpriteRenderer> ().transform.parent = node.transform;
		node.letter = Template ();
		node.text = "ab c";
		node.spacing = 0.5f;
		node.startScale = 3;
		node.scale = Vector3.one;
		node.effectSpeed = 4;
		node.fadeSpeed = 1;
		node.flipX = true;
		node.spriteSheet = Resources.LoadAll<Sprite> ("bauhaus_spritesheet.fw");
		SpriteRenderer[] letters = null;
		Scene.Show (3, t => {
			letters = node.GetComponentsInChildren<SpriteRenderer> ();
			// A 2 s span and 4 characters: a letter every 0.5 s from the frame after Enter.
			Assert.Equal (new[] { 0.5625f, 1, 1.5f, 2 }.Count (spawn => spawn <= t), letters.Length);
			if (t == 2) {
				// The fourth letter spawned one frame earlier, so its scale is 3 − 4 × Step and
				// its alpha is 1 × Step.
				Assert.Equal (3 - 4 * Scene.Step, letters [3].transform.localScale.x);
				Assert.Equal (Scene.Step, letters [3].color.a);
			}
		});
		// The space takes a slot but gets no sprite. Four slots 0.5 apart, centred, give x = −1,
		// −0.5, 0 and 0.5.
		Assert.Equal (new[] { "_0", "_1", null, "_2" }, letters.Select (l => l.sprite ? l.sprite.name.Substring (22) : null));
		Assert.Equal (new[] { -1, -0.5f, 0, 0.5f }, letters.Select (l => l.transform.localPosition.x));
		Assert.All (letters, l => Scene.Near (Vector3.one, l.transform.localScale));
		Assert.All (new[] { letters [0], letters [3] }, l => Assert.True (l.flipX && l.color.a == 0.5f));
	}

	[Fact]
	public void BouncyScrollersLoopTheirTextScrollAndDropFarLettersAndGoOnWithoutASheet ()
	{
		GameObject letter = Template ();
		BouncyScroller bouncing = Scroller (letter, true, new Vector3 (0, 0, 0));
		BouncyScroller wobbling = Scroller (letter, false, new Vector3 (0, 5, 2));
		Scroller (letter, true, new Vector3 (0, 0, 0)).spriteSheetName = "missing";
		// Console output is captured to check the log lines, and restored in finally so that later
		// tests print normally.
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter ();
		System.Console.SetOut (log);
		try {
			Scene.Run (2, t => {
				SpriteRenderer[] bounced = bouncing.GetComponentsInChildren<SpriteRenderer> (), wobbled = wobbling.GetComponentsInChildren<SpriteRenderer> ();
				// Spawned every 0.25 s from 0; the oldest goes once it is more than 1 away.
				if (t == 1)
					Assert.Equal ((5, 5), (bounced.Length, wobbled.Length));
				// At 1 + Step the letter spawned at 0 has moved 1.0625, more than the destroy
				// distance of 1, so four remain. They sit at x = 0.8125 down to 0.0625, oldest
				// first.
				if (t != 1 + Scene.Step)
					return;
				Assert.Equal (new[] { "_1", "_0", "_1", "_0" }, bounced.Select (l => l.sprite.name.Substring (22)));
				for (int i = 0; i < 4; i++) {
					float phase = (i + 2) * 0.5f + t, x = 0.8125f - i * 0.25f;
					Scene.Near (new Vector3 (x, Mathf.Abs (Mathf.Sin (phase)), 0), bounced [i].transform.localPosition);
					Scene.Near (new Vector3 (x, 5 + Mathf.Sin (phase), 2), wobbled [i].transform.position);
				}
			});
		} finally {
			System.Console.SetOut (console);
		}
		Assert.Contains ("Could not load spritesheet", log.ToString ());
		// Frames before the first spawn, and a scroller whose spawns fail, have no letter to check.
		Assert.DoesNotContain ("BouncyScroller.Update", log.ToString ());
	}

	static GameObject Template ()
	{
		GameObject letter = new GameObject ("letter");
		letter.AddComponent<SpriteRenderer> ();
		return letter;
	}

	static BouncyScroller Scroller (GameObject letter, bool bounce, Vector3 position)
	{
		BouncyScroller scroller = new GameObject ().AddComponent<BouncyScroller> ();
		scroller.transform.position = position;
		scroller.letter = letter;
		scroller.text = "ab";
		scroller.spawnrate = 0.25f;
		scroller.destroyDistance = 1;
		scroller.wobbleoffset = 0.5f;
		scroller.scale = Vector3.one;
		scroller.bounce = bounce;
		return scroller;
	}

	[Fact]
	public void PooHelperNumbersLowercaseLettersThenPunctuationAndNothingElse ()
	{
		// a–z map to 0–25, and ! ? - # . , map to 26–31. Uppercase, digits and space give −1.
		Assert.Equal (new[] { 0, 25, 26, 27, 28, 29, 30, 31, -1, -1, -1 }, "az!?-#., A1".Select (PooHelper.GetLetterNr));
	}
}
