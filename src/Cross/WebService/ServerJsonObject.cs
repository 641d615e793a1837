using System;

namespace Cross.WebService
{
	/// <summary>
	/// The server's clock.
	/// </summary>
	[Serializable]
	public class ServerJsonObject
	{
		public DateTime serverTime;
	}
}
