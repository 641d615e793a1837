using Cross.WebService.DbDataService;

namespace Cross.WebService
{
	/// <summary>
	/// The dialogs the server sends.
	/// </summary>
	[System.Serializable]
	public class DialogJsonObject : UtilityJsonObject
	{
		public DialogDto[] list;
	}
}
