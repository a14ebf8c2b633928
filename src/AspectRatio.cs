/// <summary>
/// Screen shape a FOVItem applies to; Any matches by width only.
/// </summary>
public enum AspectRatio
{
	Any,
	R16_9
}
