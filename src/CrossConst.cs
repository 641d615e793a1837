/// <summary>
/// Values shared with the server.
/// </summary>
public class CrossConst
{
	/// <summary>
	/// What the player did with an incentive; NotReceived is 0, as an unset PlayerPrefs key reads.
	/// </summary>
	public enum IncentiveRecordType
	{
		NotReceived = 0,
		Received = 1,
		TemporarilyClosed = 2,
	}
}
