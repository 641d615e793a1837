// Stand-in for the phone's ad library, the Java class com.obveza.ad.AdController: it takes load,
// show and close for a placement's id and reports each step back to the AdManager object with that
// id, as the library does by a message to Unity. Nothing is drawn; every network loads and shows.
namespace UnityEngine
{
	static class AdLibrary
	{
		internal const string ClassName = "com.obveza.ad.AdController";

		internal static void Call(string method, object[] args)
		{
			GameObject manager = GameObject.Find("AdManager");
			if (manager == null) return;
			string step = "On" + char.ToUpper(method[0]) + method.Substring(1);
			manager.SendMessage(step + "Start", args[0]);
			manager.SendMessage(step + "Success", args[0]);
		}
	}
}
