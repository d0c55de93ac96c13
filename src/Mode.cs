/// <summary>
/// Two fade directions, fading in or fading out, for choosing a transition.
/// </summary>
public enum Mode
{
    FadeIn,
    FadeOut
}
