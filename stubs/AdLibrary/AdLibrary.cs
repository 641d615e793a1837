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
			string step = method == "load" ? "Load" : method == "show" ? "Show" : method == "close" ? "Close" : null;
			GameObject manager = GameObject.Find("AdManager");
			if (step == null || manager == null) return;
			manager.SendMessage("On" + step + "Start", args[0]);
			manager.SendMessage("On" + step + "Success", args[0]);
		}
	}
}
