/*
 * Passes a pointer press on the button to its stage node.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageSelectStartButton : MonoBehaviour, IPointerDownHandler
{
	public StageNode stageNode;

	public void OnPointerDown(PointerEventData eventData)
	{
		stageNode.StartStage();
	}
}
