/*
 * Shows a two-button dialog whose texts and per-button behaviour are supplied by SetInfo, which
 * must run before either button handler is used. Each press picks one action: if the button has a
 * non-empty URL and a URL callback, the callback receives that URL; otherwise its default action
 * runs if one is set; otherwise only a log line is written. In every case the dialog then hides
 * itself by deactivating its GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class AppReviewDialog : MonoBehaviour
{
    /// <summary>
    /// These three are assigned in the Inspector, and SetInfo dereferences all of them, so an
    /// unassigned one throws there.
    /// </summary>
    [SerializeField] private Text mainText = null;
    [SerializeField] private Text upperButtonText = null;
    [SerializeField] private Text downerButtonText = null;
    private string upperButtonURL = null;
    private string downerButtonURL = null;
    private Action<string> upperURLActiveAction = null;
    private Action<string> downerURLActiveAction = null;
    private Action upperButtonDefaultAction = null;
    private Action downerButtonDefaultAction = null;

    public void SetInfo(string _mainText, string _upperButtonString, string _downerButtonString, string _upperButtonURL, string _downerButtonURL, Action _upperButtonDefaultAction, Action _downerButtonDefaultAction, Action<string> _upperURLActiveAction, Action<string> _downerURLActiveAction)
    {
        this.mainText.text = _mainText;
        this.upperButtonText.text = _upperButtonString;
        this.downerButtonText.text = _downerButtonString;
        this.upperButtonURL = _upperButtonURL;
        this.downerButtonURL = _downerButtonURL;
        this.upperURLActiveAction = _upperURLActiveAction;
        this.downerURLActiveAction = _downerURLActiveAction;
        this.upperButtonDefaultAction = _upperButtonDefaultAction;
        this.downerButtonDefaultAction = _downerButtonDefaultAction;
    }

    public void UpperButtonPush()
    {
        // A URL with no URL callback falls through to the default action rather than being
        // ignored.
        if (!string.IsNullOrEmpty(this.upperButtonURL) && this.upperURLActiveAction != null)
        {
            this.upperURLActiveAction(this.upperButtonURL);
        }
        else if (this.upperButtonDefaultAction != null)
        {
            this.upperButtonDefaultAction();
        }
        else
        {
Debug.Log("何もしない\u3000やばいっ！！！！！");
        }

        // This runs even when no action was invoked, so every press hides the dialog.
        this.Close();
    }

    public void DownerButtonPush()
    {
        if (!string.IsNullOrEmpty(this.downerButtonURL) && this.downerURLActiveAction != null)
        {
            this.downerURLActiveAction(this.downerButtonURL);
        }
        else if (this.downerButtonDefaultAction != null)
        {
            this.downerButtonDefaultAction();
        }
        else
        {
Debug.Log("何もしない\u3000やばいっ！！！！！");
        }

        this.Close();
    }

    /// <summary>
    /// This only deactivates the GameObject, and the fields keep their values, so a reshown dialog
    /// reuses the last SetInfo settings unless SetInfo is called again.
    /// </summary>
    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}
