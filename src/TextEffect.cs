/*
 * Reveals a text one letter at a time across the node's span. Each letter is spawned from a
 * prefab, centred on this object, and shrunk from startScale times scale down to scale while its
 * alpha rises. Enter schedules evenly spaced spawns with InvokeRepeating, in play mode only. Each
 * SpawnLetter places the next character, starts a coroutine that animates it, and stops the
 * repetition after the last character. Awake first destroys all existing children of this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextEffect : TimedNode
{
    public string spriteSheetName = "bauhaus_spritesheet.fw";
    public GameObject letter;
    public string text;
    public float spacing = 0.05f;
    public float startScale = 10.0f;
    public Vector3 scale;
    public bool flipX;
    public bool flipY;
    //effectspeed scales the letters down
    //fadespeed "opens" the letter (how much before color is complete)
    public float effectSpeed;
    public float fadeSpeed;
    public Sprite[] spriteSheet;
    /// <summary>
    /// Index of the next character to spawn, advanced by SpawnLetter.
    /// </summary>
    int i = 0; //index of the current letter;
    /// <summary>
    /// Local x of the next letter. Example: 10 letters at spacing 0.05 start at -0.25 and end at
    /// 0.2, centred on this object.
    /// </summary>
    float x = 0;
    /// <summary>
    /// Scratch alpha shared by all letter coroutines and recomputed before each use.
    /// </summary>
    float a = 1;



    public void Awake()
    {
        List<GameObject> children = new List<GameObject>();
        foreach (Transform child in transform) {
            children.Add(child.gameObject);
        }
        children.ForEach(child => Destroy(child));
    }

    // Use this for initialization
    public override void Enter()
    {
        // Example: a span of 0 to 3 s with 6 letters spawns one letter every 0.5 s.
        float delay = (end_seconds - start_seconds) / (text.Length);
      
        if (Application.isPlaying)
        {
            x -= spacing * text.Length * 0.5f;
            // The first letter spawns at once, so the last appears one delay before the span ends.
            InvokeRepeating("SpawnLetter", 0f, delay);
		

        }
    }

    private void SpawnLetter()
    {
        GameObject letterInstance = (GameObject)Instantiate(letter);
        letterInstance.transform.parent = transform;

        letterInstance.transform.localRotation = Quaternion.identity;
        letterInstance.transform.localScale = scale * startScale;
        letterInstance.transform.localPosition = new Vector3(x, 0, 0);
        x += spacing;
        // Unmapped characters still advance x and leave a gap; they keep the prefab's sprite and
        // color.
        if (PooHelper.GetLetterNr(text[i]) != -1)
        {
            letterInstance.GetComponent<SpriteRenderer>().sprite = spriteSheet[PooHelper.GetLetterNr(text[i])];
            letterInstance.GetComponent<SpriteRenderer>().flipX = flipX;
            letterInstance.GetComponent<SpriteRenderer>().flipY = flipY;
           // Alpha starts at 0 so the coroutine can fade it in.
           letterInstance.GetComponent<SpriteRenderer>().color = new Vector4(letterInstance.GetComponent<SpriteRenderer>().color.r, letterInstance.GetComponent<SpriteRenderer>().color.g, letterInstance.GetComponent<SpriteRenderer>().color.b , 0);
        }

        StartCoroutine(LetterAnimation(letterInstance));

        if (++i >= text.Length)
            CancelInvoke("SpawnLetter");
    }

    public override void Apply(float t)
    {
		}

    public override void Leave()
    {


    }
    IEnumerator LetterAnimation(GameObject letter)
    {






        // Shrinks by effectSpeed per second on all axes until x reaches scale.x, then snaps to
        // scale exactly, so effectSpeed must be positive for the loop to end. Example: startScale
        // 10, scale.x 1 and effectSpeed 9 take about one second. Alpha grows by fadeSpeed per
        // second only during the shrink, so fadeSpeed decides how opaque the letter ends.
        while (letter.transform.localScale.x> scale.x)
        {
            letter.transform.localScale -= new Vector3(effectSpeed, effectSpeed, effectSpeed) * Time.deltaTime;
            a = letter.GetComponent<SpriteRenderer>().color.a + fadeSpeed * Time.deltaTime;
            letter.GetComponent<SpriteRenderer>().color = new Vector4(letter.GetComponent<SpriteRenderer>().color.r, letter.GetComponent<SpriteRenderer>().color.g, letter.GetComponent<SpriteRenderer>().color.b, a);
            if (letter.transform.localScale.x < scale.x)
            {
                letter.transform.localScale = scale;
            }

            yield return null;
        }
    }
}
