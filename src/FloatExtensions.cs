/// <summary>
/// Float helpers that the timed nodes call as extension methods.
/// </summary>
public static class FloatExtensions
{
	/// <summary>
	/// Maps value from the range [from1, to1] to [from2, to2], without clamping: 3 from [2, 6] to [0, 1]
	/// gives 0.25.
	/// </summary>
	public static float Remap (this float value, float from1, float to1, float from2, float to2)
	{
		return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
	}
}
