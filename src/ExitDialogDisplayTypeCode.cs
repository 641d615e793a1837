/// <summary>
/// How an incentive is shown; a PieceType entry shows once a run.
/// </summary>
public enum ExitDialogDisplayTypeCode
{
	PieceType = 1,
}
