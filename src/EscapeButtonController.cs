/*
 * Finds the manager by object name and forwards dialog button clicks to it as messages.
 * Review-prompt buttons first report a code through Service.InsertCommonHistory: 0 rate, 1 later,
 * 2 don't.
 */
using UnityEngine;

/// <summary>
/// Escapeダイアログで使用するアイテムのボタンに付属させる。
/// 各ボタンに対応したメッセージをEscapeManerに送る。
/// </summary>
public class EscapeButtonController : MonoBehaviour
{
	public EscapeManeger escapeManeger;

    private void Start()
    {
        // Replaces any inspector assignment. If no object has this name, go is null and the next
        // call throws.
        GameObject go = GameObject.Find("EscapeManeger");
        escapeManeger = go.GetComponent<EscapeManeger>();

    }

    public void OnExitButtonCall()
    {
        // SendMessage calls the named method on the manager's components, so renaming a handler
        // there breaks this without a compile error.
        escapeManeger.SendMessage("OnExitButtonClicked");

	}

	public void OnCancelButtonCall()
    {
        escapeManeger.SendMessage("OnCancelButtonClicked");
    }

    public void OnNewGameButtonCall()
    {
        escapeManeger.SendMessage("OnNewGameButtonClicked");
    }

    public void OnRateThisAppCall()
    {
        ReviewButtonResultSend(0);

        escapeManeger.SendMessage("OnRateThisApp");
    }

    public void OnDonotRateThisAppCall()
    {
        ReviewButtonResultSend(2);
        escapeManeger.SendMessage("OnDonotRateThisApp");
    }

    public void OnLaterRateThisAppCall()
    {
        ReviewButtonResultSend(1);

        escapeManeger.SendMessage("OnLaterRateThisApp");
	}

    private void ReviewButtonResultSend(int value)
    {
        // The answer code is the fifth argument, next to 1, the generated id and the version code;
        // the other slots are null.
        Cross.WebService.Service.InsertCommonHistory(
            1,
            Utility.GenerateId,
            null,
            null,
            value,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            Utility.VersionCode, null, null, null);
    }
    public void OnResetRecordButtonCall()
    {
        // Looked up at click time, so this needs a RecordController in the scene.
        RecordController recordController = GameObject.FindObjectOfType<RecordController>();
        recordController.OnResetRecord();
    }

    public void OnUndoButtonClickedCall()
    {
        // Undo runs first, and then the cancel message destroys the open dialog.
        escapeManeger.SendMessage("OnUndoButtonClicked");
        OnCancelButtonCall();
	}

}
