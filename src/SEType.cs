/// <summary>
/// Sound effects by SoundManager's index.
/// </summary>
public enum SEType
{
	Buy = 3,
}
