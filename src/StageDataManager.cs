/// <summary>
/// The special stages, each in StageData's format "Line,AILevel,First,Board": First 1 puts the
/// player on black. The board is Line rows of StageData.LineMax digits (PositionType).
/// </summary>
public static class StageDataManager
{
	private static readonly string[] stages = {
		"8,2,1," + Board("00000000", "00000000", "00000000", "00021000", "00012000", "00000000", "00000000", "00000000"),
		"8,3,0," + Board("00000000", "00000000", "00000000", "00021000", "00012000", "00000000", "00000000", "00000000"),
		"8,4,1," + Board("20000002", "00000000", "00000000", "00021000", "00012000", "00000000", "00000000", "20000002"),
		"8,5,0," + Board("10000001", "00000000", "00000000", "00021000", "00012000", "00000000", "00000000", "10000001"),
		"8,6,1," + Board("00000000", "00000000", "00222000", "00221000", "00122000", "00000000", "00000000", "00000000"),
		"8,7,0," + Board("00000000", "00000000", "00111000", "00112000", "00211000", "00000000", "00000000", "00000000"),
	};

	private static string Board(params string[] rows)
	{
		string board = string.Empty;
		foreach (string row in rows)
		{
			board += row.PadRight(StageData.LineMax, '0');
		}
		return board;
	}

	public static int StageLength
	{
		get { return stages.Length; }
	}

	public static StageData GetStageData(int index)
	{
		return new StageData(stages[index]);
	}
}
