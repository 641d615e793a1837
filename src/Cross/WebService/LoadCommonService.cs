using System;

namespace Cross.WebService
{
	/// <summary>
	/// Loads the shared play statistics.
	/// </summary>
	public class LoadCommonService
	{
		public static JsonOperation LoadLoadCommonUser(Action<LoadCommonData> result)
		{
			// Delivered from finally, as the other loads do, so result also runs with null after a
			// failure.
			Action<JsonOperation> @finally = (JsonOperation jo) => {
				if (result != null)
					result(jo != null ? jo.GetJson<LoadCommonData>() : null);
			};
			var ope = JsonManager.Create(Url.LoadCommonData, null, null, @finally, "generateId", Utility.GenerateId);
			ope.Start();
			return ope;
		}
	}
}
