using System.IO;
using UnityEngine;

namespace Cross.Android
{
	/// <summary>
	/// File helpers that fail quietly.
	/// </summary>
	public static class FileCustom
	{
		/// <summary>Creates (or empties) the file and its folder; null when it can't.</summary>
		public static FileStream Create(string path)
		{
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				return File.Create(path);
			}
			catch (IOException e)
			{
				Debug.Log("FileCustom.Create : " + e.Message);
				return null;
			}
		}
	}
}
