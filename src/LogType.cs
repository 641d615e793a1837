/// <summary>
/// The type of a history row sent to the server.
/// </summary>
public enum LogType
{
	Stage = 1,
	Video = 2,
}
