using UnityEngine;

namespace TapjoyUnity.Internal 
{
	/// <summary>
	/// This object is used to ensure we have an instance of ApiBindingAndroid when the app launches.
	/// </summary>
	public sealed class TapjoyUnityInit : MonoBehaviour
	{
		// Awake is called when the script instance is being loaded.
		void Awake ()
		{
			// Runs at load so the Android binding exists before any Tapjoy call.
			ApiBindingAndroid.Install ();
		}
	}	
}
