/*
 * Spawns a copy of a letter prefab at a fixed rate and gives each copy the sprite for the next
 * character of a looping text. All spawned copies scroll along x and wave vertically on a sine.
 * Letter pairs each spawned object with its spawn sequence number, which shifts its wave phase so
 * the line ripples. Sprites come from a sheet under Resources, indexed by PooHelper.GetLetterNr.
 * Each frame at most one letter, the oldest, is destroyed once it is farther than destroyDistance
 * from the spawner along x.
 */
using UnityEngine;
using System.Collections.Generic;

public class Letter
{
	public GameObject g;
	/// <summary>
	/// Spawn sequence number, starting at 1; multiplied by wobbleoffset to phase-shift this
	/// letter's sine wave.
	/// </summary>
	public int offset;

	public Letter (GameObject g, int offset)
	{
		this.g = g;
		this.offset = offset;
	}
}

public class BouncyScroller : MonoBehaviour
{
    public string spriteSheetName = "bauhaus_spritesheet.fw";
	public GameObject letter;
    public string text;
	public float spawnrate = 0.5f;
	public float scrollSpeed = 1.0f;
	public float destroyDistance = 10.0f;
	public float wobblespeed = 1.0f;
	public float wobblesize = 1.0f;
    public Vector3 scale;
	public bool flipX;
	public bool flipY;
    public float wobbleoffset;
	public bool bounce;

	private List<Letter> letters = new List<Letter> ();
    private Sprite[] spriteSheet;
	/// <summary>
	/// Index into text of the next character to spawn; wraps to 0 after the last character.
	/// </summary>
	private int i = 0;
	private int offsetIndex = 1;
	// Use this for initialization
	void Start ()
	{
        spriteSheet = Resources.LoadAll<Sprite>(spriteSheetName);
		if (spriteSheet.Length <= 0) {
			Debug.Log ("Could not load spritesheet");
		}
        // spawnrate is read only here, so changing it after Start does not change the spawn
        // interval.
        InvokeRepeating("SpawnLetter", 0.0f, spawnrate);
	}

	private void SpawnLetter ()
	{
		var letterInstance = (GameObject)Instantiate (letter, gameObject.transform.position, gameObject.transform.rotation);

        letterInstance.transform.localScale = scale;

        letterInstance.transform.parent = transform;

		//Set the new letters character sprite to the corresponding character based on the current letterindex "i"
	
        if(PooHelper.GetLetterNr(text[i]) != -1)
        {
		    letterInstance.GetComponent<SpriteRenderer> ().sprite = spriteSheet [PooHelper.GetLetterNr (text [i])];
		    letterInstance.GetComponent<SpriteRenderer> ().flipX = flipX;
		    letterInstance.GetComponent<SpriteRenderer> ().flipY = flipY;
        }

        letters.Add(new Letter(letterInstance, offsetIndex++));

		//increment letterindex "i" and loop if end of text is reached
		if (++i >= text.Length)
			i = 0;
	}


	// Update is called once per frame
	void Update ()
	{
        foreach(Letter letter in letters) {
			
			// With bounce, y is the absolute sine in local space, so letters hop between 0 and
			// wobblesize above the spawner; otherwise y swings in world space from -wobblesize to
			// +wobblesize around the spawner.
			if (bounce) {
                letter.g.transform.localPosition = new Vector3(letter.g.transform.localPosition.x + scrollSpeed * Time.deltaTime ,
						Mathf.Abs(Mathf.Sin(letter.offset * wobbleoffset + wobblespeed * Time.time) * wobblesize),
						0);
			} else {
                letter.g.transform.position = new Vector3(letter.g.transform.position.x + scrollSpeed * Time.deltaTime,
					gameObject.transform.position.y + Mathf.Sin(letter.offset * wobbleoffset + wobblespeed * Time.time) * wobblesize,
					letter.g.transform.position.z);
			}

		}

		//destroy every letter which is out of reach
		if (letters.Count > 0 && Mathf.Abs (gameObject.transform.position.x - letters [0].g.transform.position.x) > destroyDistance) {
			Destroy (letters [0].g);
			letters [0] = null;
			letters.RemoveAt (0);
		}
}
}
