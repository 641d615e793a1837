/*
 * Reports a pointer press on a difficulty tab, with its configured index, to the stage-select
 * manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageTabButton : MonoBehaviour, IPointerDownHandler
{
	//選択難易度表示
	//ステージセレクトマネージャー参照

	[SerializeField]
	StageSelectManager stageSelectManager;

	[SerializeField]
	int difficult;

	public void OnPointerDown(PointerEventData eventData)
	{
		stageSelectManager.TabDown(difficult);
	}
}
