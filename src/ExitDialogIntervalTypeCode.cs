/// <summary>
/// When a refused incentive comes back; a Once entry never does.
/// </summary>
public enum ExitDialogIntervalTypeCode
{
	Once = 1,
}
