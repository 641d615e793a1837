/// <summary>
/// The stage series a stage history row belongs to.
/// </summary>
public enum StageType
{
	鬼神 = 1,
}
