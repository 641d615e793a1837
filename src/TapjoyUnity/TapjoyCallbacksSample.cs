/*
 * Supplies Tapjoy runtime callbacks whose only override returns an empty user id.
 */
using UnityEngine;

namespace TapjoyUnity
{
	public class TapjoyCallbacksSample : TapjoyRuntimeCallbacks {

		//とりあえず実装
		public override string GetFyberUserId(){
			return string.Empty;
		}
	}
}
