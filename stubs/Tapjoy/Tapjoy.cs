// Stand-in for the Tapjoy SDK's Unity binding: nothing to connect to.
namespace TapjoyUnity
{
	public abstract class TapjoyRuntimeCallbacks
	{
		public abstract string GetFyberUserId();
	}
}

namespace TapjoyUnity.Internal
{
	public static class ApiBindingAndroid
	{
		public static void Install() { }
	}
}
