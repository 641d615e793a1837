/*
 * Holds the server's settings table as an array of rows. Every column of a Data row is nullable,
 * so a field left out of the reply stays null instead of reading as zero.
 */
namespace Cross.WebService
{
	/// <summary>
	/// The remote settings table: each row's meaning is fixed by its index.
	/// </summary>
	[System.Serializable]
	public class Main
	{
		public Data[] data;

		public class Data
		{
			/// <summary>
			/// id is nullable like the columns, so a row with no id can be told apart from one with
			/// id 0.
			/// </summary>
			public int? id;
			public int? int01, int02, int03, int04, int05, int06, int07, int08, int09, int10;
			public string string01, string02, string03, string04, string05, string06, string07, string08, string09, string10, string11, string12, string13;

			/// <summary>
			/// Leaves every field null, giving a row that can be filled one field at a time.
			/// </summary>
			public Data()
			{
			}

			/// <summary>
			/// Sets all 24 fields in declared order: id, then int01 to int10, then string01 to
			/// string13. Many arguments share a type, so a swapped pair still compiles.
			/// </summary>
			public Data(int? id, int? int01, int? int02, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08, int? int09, int? int10,
				string string01, string string02, string string03, string string04, string string05, string string06, string string07,
				string string08, string string09, string string10, string string11, string string12, string string13)
			{
				this.id = id;
				this.int01 = int01; this.int02 = int02; this.int03 = int03; this.int04 = int04; this.int05 = int05;
				this.int06 = int06; this.int07 = int07; this.int08 = int08; this.int09 = int09; this.int10 = int10;
				this.string01 = string01; this.string02 = string02; this.string03 = string03; this.string04 = string04;
				this.string05 = string05; this.string06 = string06; this.string07 = string07; this.string08 = string08;
				this.string09 = string09; this.string10 = string10; this.string11 = string11; this.string12 = string12;
				this.string13 = string13;
			}
		}
	}
}
