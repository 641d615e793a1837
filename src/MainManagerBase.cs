/*
 * Calls the subclass's Initialize exactly once, on the first Update, guarded by the init flag.
 */
using UnityEngine;
using Cross;

public abstract class MainManagerBase : SingletonDontDestroy <MainManagerBase>
{
	private bool init = true;

	protected abstract void Initialize();
	protected         virtual void Update() {
		if( init ){
			init = false;
			Initialize();
		}
	}
}
