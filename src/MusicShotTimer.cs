/*
 * Drives playback from the audio DSP clock. Awake clears Timeline.nodes, calls OnCreate on each
 * TimedNode not hidden in the hierarchy, starts the audio and records the start time. Each
 * LateUpdate quits when the audio stops or Escape is held, then advances Timeline by the elapsed
 * seconds and runs Scheduler.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(AudioSource), typeof(AudioListener))]
public class MusicShotTimer : MonoBehaviour {
    public Pattern[] track;
    double offset = -1;
    void Awake () {
        Cursor.visible = false;
        Timeline.nodes.Clear();
        foreach(TimedNode tn in Resources.FindObjectsOfTypeAll(typeof(TimedNode))) {
            if(tn.hideFlags == HideFlags.HideInHierarchy) {
                continue;
            }
            tn.OnCreate();
        }
        Scheduler.Update();

        if(Application.isPlaying)
            GetComponent<AudioSource>().Play();
        offset = AudioSettings.dspTime;
    }
    void LateUpdate () {
        if(!GetComponent<AudioSource>().isPlaying)
            Application.Quit();
        if(Input.GetKey(KeyCode.Escape))
            Application.Quit();
        // Elapsed seconds since Awake, e.g. dspTime 12.5 minus offset 10.0 gives 2.5.
        Timeline.Update((float)(AudioSettings.dspTime-offset));
        Scheduler.Update();
    }
}
