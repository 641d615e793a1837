/// <summary>
/// The digits of a stage's board string.
/// </summary>
public enum PositionType
{
	None = 0,
	Black = 1,
	White = 2,
}
