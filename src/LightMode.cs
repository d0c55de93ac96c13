/// <summary>
/// Enumerates four light effect modes: two strobe variants and two bump variants.
/// </summary>
public enum LightMode
{
    Strobe,
    RandomStrobe,
    Bump,
    ColorBump
}
