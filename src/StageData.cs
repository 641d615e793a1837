/// <summary>
/// Parses "Line,AILevel,First,Board". A non-numeric field throws FormatException, and fewer than
/// four fields throw IndexOutOfRangeException.
/// </summary>
public class StageData
{
	public StageData(string data)
	{
		Data = data.Split(Split);

		Line = int.Parse(Data[0]);
		AILevel = int.Parse(Data[1]);
		// First is true only when the field parses to exactly 1.
		First = int.Parse(Data[2]) == 1;
		DeserializeBoard(Data[3]);
	}

	public const char Split = ',';

	public string[] Data { get; protected set; }

	public int Line { get; protected set; }
	public int AILevel { get; protected set; }
	public bool First { get;  protected set; }

	public  bool?[,] Board { get;  protected set; }
	
	/// <summary> 日本語説明 </summary>
	public string DesJP { get; protected set; }

	/// <summary> 日本語以外の説明 </summary>
	public string DesNotJP { get; protected set; }

	public const int LineMax = 10;

	
	protected virtual void DeserializeBoard(string data)
	{
		// Board digits are stored in rows of LineMax, so Line must not exceed 10. Cell (2,3) reads
		// character 23. A digit matching no PositionType leaves the cell null.
		Board = new bool?[Line, Line];
		for (var y = 0; y < Line; y++)
		{
			for (var x = 0; x < Line; x++)
			{
				switch (int.Parse(data[y * LineMax + x].ToString()))
				{
					case (int)PositionType.None:
						Board[y, x] = null;
						break;
					case (int)PositionType.Black:
						Board[y, x] = true;
						break;
					case (int)PositionType.White:
						Board[y, x] = false;
						break;
				}
			}
		}
	}
}
