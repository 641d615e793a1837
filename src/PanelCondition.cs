/// <summary>
/// CompareValue pairs an index with a float; PanelCondition holds a panel's nullable state, a
/// remembered placeable flag and a stability flag that starts false, and Clone copies all three
/// into a new instance.
/// </summary>
public class CompareValue {
	public int index;
	public float value;

	public CompareValue(int _index,float _value){
		this.index = _index;
		this.value = _value;
	}
}

[System.Serializable]
public class PanelCondition {
	public bool? panelState;	// パネルの状態
	public bool putEnabled;		// 記憶されている配置可能かどうか
	public bool isStable;		// 状態が安定しているかどうか

	public PanelCondition(){
		this.isStable = false;
	}

	public PanelCondition Clone(){
		PanelCondition pC = new PanelCondition ();
		pC.panelState = this.panelState;
		pC.putEnabled = this.putEnabled;
		pC.isStable = this.isStable;

		return pC;
	}
}
