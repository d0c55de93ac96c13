/*
 * Advances each TimedNode to a given time. A node gets Enter when it arrives inside its start-end
 * window, Apply while it is inside, and Leave when it exits. last_update keeps the previous time
 * so that these transitions can be detected.
 */
using System.Collections.Generic;
public static class Timeline {
    public static List<TimedNode> nodes = new List<TimedNode>();
    public static void Update(float time) {
        for(int i = 0; i < nodes.Count; i++) {
            // The window is half-open: start is inclusive and end is exclusive.
            bool last_in  = nodes[i].last_update >= nodes[i].start_seconds && nodes[i].last_update < nodes[i].end_seconds;

            if(time >= nodes[i].start_seconds && time < nodes[i].end_seconds) {
                if(!last_in)
                    nodes[i].Enter();
                nodes[i].last_update = time;
                nodes[i].Apply(time);
            } else {

                // On event skip over clean up
                if(nodes[i].last_update >= nodes[i].start_seconds && time < nodes[i].start_seconds) {
                    // A jump back past the start clamps to the start value, e.g. last 5, start 4,
                    // now 2 applies 4.
                    nodes[i].last_update = time;
                    nodes[i].Apply(nodes[i].start_seconds);
                } else if(nodes[i].last_update < nodes[i].end_seconds && time >= nodes[i].end_seconds) {
                    nodes[i].last_update = time;
                    nodes[i].Apply(nodes[i].end_seconds);
                }

                // Leave runs after the clamping Apply, so the node reaches its edge state before
                // leaving.
                if(last_in) {
                    nodes[i].last_update = time;
                    nodes[i].Leave();
                }
            }
        }
    }
}
