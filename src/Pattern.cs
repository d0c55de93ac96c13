/// <summary>
/// Holds tempo settings for one pattern: bpm, lpb and line count.
/// </summary>
[System.Serializable]
public class Pattern {
    public float bpm = 125;
    public int lpb = 4;
    public int lines = 64;
}
