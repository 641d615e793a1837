/*
 * Builds a feedback email from a short form and opens it in the device's mail client as a mailto
 * link. OnEnable fills in language-dependent labels, and the toggles set the topic index.
 * OpenMailer checks and normalizes the Gmail field, picks the matching template, appends app and
 * device details, and escapes the subject and body. Afterwards it reports a declined review
 * through EscapeButtonController and hides the form.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using Cross.WebService;

public class FeedBackManager : MonoBehaviour
{
    private const string MailAddressDfault = "feedback@reversi-app.example";
    private const string MailAddressKey = "ContactManager.MailAddressKey";
    private const string NEW_LINE_STRING = "\n";
    private const string CAUTION_STATEMENT_BAR = "---------";
    public static bool ContactFlag = false;
    private const string ExampleGmail = "etc@gmail.com";

    [SerializeField]
    private Dropdown dropdown;
    [SerializeField]
    private InputField gmailInputField;
    [SerializeField]
    private Text defaultLabel;
    [SerializeField]
    private Text desLabel;
    [SerializeField]
    private Text errorLabel;
    [SerializeField]
    private EscapeButtonController escapeButtonController;
    [SerializeField]
    private Text[] toggleText;

    private Coroutine gmailErrorCoroutine = null;
    private int nowSelectToggleIndex = 0;
    /// <summary>
    /// The recipient is read from PlayerPrefs under MailAddressKey and falls back to the built-in
    /// default when unset.
    /// </summary>
    public static string MailAddress
    {
        get
        {
            return PlayerPrefs.GetString(MailAddressKey, MailAddressDfault);
        }
        set
        {
            PlayerPrefs.SetString(MailAddressKey, value);
        }
    }

    /// <summary>
    /// Topic and description lists run in parallel: index i of one matches index i of the other in
    /// both languages, so their order must stay aligned.
    /// </summary>
    private static readonly List<string> popupListString = new List<string>()
    {
        "バグ報告",
        "その他",
    };

    private static readonly List<string> popupListStringEn = new List<string>()
    {
        "Bug report",
        "Other",
    };

    private static readonly List<string> descriptionList = new List<string>()
    {
        "どのようなバグですか？\n・\n\nどのタイミングで発生しましたか？\n・\n\nその他ご自由に入力してください。\n・",
        "ご自由に入力してください。\n・",
    };

    private static readonly List<string> descriptionListEn = new List<string>()
    {
        "How is this bug?\n･\n\nWhen it happened?\n･\n\nPlease input anything you want to tell us.\n･",
        "Please type anything you want to .\n・",
    };

    /// <summary>
    /// isJapanese 1 selects English; 0 or an unset key selects Japanese.
    /// </summary>
    private List<string> PopupList
    {
        get
        {
            int isJapanese = PlayerPrefs.GetInt("isJapanese");
            if (isJapanese == 1)
            {
                return popupListStringEn;
            }
            return popupListString;
        }
    }

    private List<string> Description
    {
        get
        {
            int isJapanese = PlayerPrefs.GetInt("isJapanese");
            if (isJapanese == 1)
            {
                return descriptionListEn;
            }
            return descriptionList;
        }
    }

    public void SetText()
    {
        if (toggleText.Length > 0)
        {
            // The bound comes from the Japanese list while the text comes from PopupList, so both
            // lists must keep equal length and toggleText needs that many entries.
            for (int i = 0, max = popupListString.Count; i < max; i++)
            {
                if (popupListString[i] == null) continue;
                toggleText[i].text = PopupList[i];

            }
        }

        int isJapanese = PlayerPrefs.GetInt("isJapanese");
        if (defaultLabel != null)
        {
            if (isJapanese == 1)
            {
                // OpenMailer treats input equal to this placeholder as empty.
                defaultLabel.text = "e.g.:" + ExampleGmail;
            }
            else
            {
                defaultLabel.text = "例：" + ExampleGmail;

            }

        }

        if (desLabel != null)
        {
            desLabel.gameObject.SetActive(true);
        }

        if (errorLabel != null)
        {
            if(isJapanese == 1)
            {
                errorLabel.text = "Please enter the Gmail.";

            }
            else
            {
                errorLabel.text = "Gmailを入力してね！";

            }

            errorLabel.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        SetText();
    }

    /// <summary>
    /// Swaps the description for the error and restarts the timer, so the message stays up for two
    /// seconds after the last error.
    /// </summary>
    private void GmailError()
    {
        if (desLabel != null)
        {
            desLabel.gameObject.SetActive(false);
        }

        if (errorLabel != null)
        {
            errorLabel.gameObject.SetActive(true);
            if (gmailErrorCoroutine != null)
            {
                StopCoroutine(gmailErrorCoroutine);
            }
            gmailErrorCoroutine = StartCoroutine(GmailErrorTextDelete());
        }
    }

    private IEnumerator GmailErrorTextDelete()
    {
        yield return new WaitForSeconds(2f);
        errorLabel.gameObject.SetActive(false);
    }

    public void OpenMailer()
    {
        int isJapanese = PlayerPrefs.GetInt("isJapanese");
        //Gmailが入力されていない場合は処理中断。
        if (gmailInputField == null ||
            defaultLabel == null ||
            gmailInputField.text == defaultLabel.text ||
            string.IsNullOrEmpty(gmailInputField.text))
        {
            // Reached when a field is missing, or the input is blank or still equals the
            // placeholder.
            GmailError();
            return;
        }

        // 入力されたGmailに@が入ってるか検査
        int at = gmailInputField.text.IndexOf("@");
        if (at > 0)
        {
            // @以降を削除してgmail.comを足す
            gmailInputField.text = gmailInputField.text.Substring(0, at);
            gmailInputField.text += "@gmail.com";
        }
        else if (at == 0)
        {
            GmailError();
            return;
        }
        else
        {
            gmailInputField.text += "@gmail.com";
        }
        // アプリ名を取得
        string appName = Application.productName;

        //ドロップダウンの項目をアプリ名に付与
        if (toggleText.Length > 0 && nowSelectToggleIndex >= 0 && nowSelectToggleIndex < toggleText.Length)
        {
            // Appends the selected topic label in brackets to the subject.
            appName += " 【" + toggleText[nowSelectToggleIndex].text + "】";
        }
        // 機種名を取得
        string deviceModel = SystemInfo.deviceModel;
        // 共通の末尾項目
        string footer = CAUTION_STATEMENT_BAR + ((isJapanese != 1) ? "以下の内容はそのままで" : "The followings are as it below") + "---------\n";
        // ドロップダウンで選択されている項目をメール本分に使用する
        string str = string.Empty;
        List<string> list = new List<string>();
        list = PopupList;
        // Finds the selected topic's description by matching its toggle label with the current
        // language list, so the toggle text must equal the list entries exactly; if none match,
        // the body begins empty.
        for (int i = 0, len = list.Count; i < len; i++)
        {
            if (list[i] == null) continue;
            if (list[i] == toggleText[nowSelectToggleIndex].text)
            {
                str = Description[i];
                break;
            }
        }

        // メール本文を生成
        string body = str;
        // The footer separates the user's text from the diagnostic lines.
        body += "\n\n" + footer + "\n";
        if (gmailInputField != null)
        {
            body += "Gmail    : " + gmailInputField.text + "\n";
        }
        // When Service.User is null, the ID line says null.
        if (Service.User != null)
        {
            body += "ID       : " + Service.User.publicId + "\n";
        }
        else
        {
            body += "ID       : null " + "\n";
        }
        body += "UserID   : " + Utility.GenerateId + "\n";
        body += "Ver      : " + Application.version + "\n";
        body += "OS       : " + SystemInfo.operatingSystem + "\n";
        body += "Device   : " + deviceModel + "\n";
        body += "Language : " + Application.systemLanguage + "\n";
        // エスケープ文字列に変換
        body = Uri.EscapeDataString(body);
        // Escaping keeps newlines, spaces and '&' from breaking the mailto query.
        appName = Uri.EscapeDataString(appName);

        // メール起動。
        Application.OpenURL("mailto:" + MailAddress + "?subject=" + appName + "&body=" + body);

        if (escapeButtonController != null)
        {
            // Sends review code 2 and the don't-rate message, which marks the prompt as answered
            // and destroys the manager's dialogs.
            escapeButtonController.OnDonotRateThisAppCall();
        }

        // OnEnable refreshes the labels when the form is shown again.
        this.gameObject.SetActive(false);
    }

    public void OnValueChangedDropDown(int result)
    {
    }

    public void OnValueChangedInputField(string result)
    {
    }

    public void OnValueChengeToggle(int index)
    {
        Debug.Log(index);
        // OpenMailer uses this index for both the subject and the template lookup.
        nowSelectToggleIndex = index;
    }
}
