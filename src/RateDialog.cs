/*
 * Fills the rate dialog's title, message and button labels on Start. MultipleLanguage.Language 0
 * selects the JP set and any other value the US set. Within a set, each label takes its
 * ServerKeyGet value when that is non-empty and otherwise falls back to the built-in string, so
 * each label is overridden on its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateDialog : MonoBehaviour
{
    [SerializeField] private Text titleText;
    [SerializeField] private Text messageText;
    [SerializeField] private Text rateButtonText;

    /// <summary>
    /// Built-in fallbacks, used when the matching server value is null or empty.
    /// </summary>
    string titleStringJP = "レビューのお願い";
    string titleStringUS = "Review";
    string messageStringJP = "少しでもよいアプリになるように\n日々改善をおこなっております。\n★５レビューで応援して頂けると\n開発者一同、大変励みになります";
    string messageStringUS = "Are you playing to enjoy? Please give an evaluation if it is good.";
    string rateButtonStringJP = "評価";
    string rateButtonStringUS = "Rate";

    void Start()
    {
        //鯖用
        if (MultipleLanguage.Language == 0)
        {
            // For example, a server title with an empty server message shows the server title
            // above the built-in message.
            if (!string.IsNullOrEmpty(ServerKeyGet.RateDialogTitleJP))
            {
                titleText.text = ServerKeyGet.RateDialogTitleJP;
            }
            else
            {
                titleText.text = titleStringJP;
            }

            if (!string.IsNullOrEmpty(ServerKeyGet.RateDialogMessageJP))
            {
                messageText.text = ServerKeyGet.RateDialogMessageJP;
            }
            else
            {
                messageText.text = messageStringJP;
            }
            if (!string.IsNullOrEmpty(ServerKeyGet.RateDialogRateButtonJP))
            {
                rateButtonText.text = ServerKeyGet.RateDialogRateButtonJP;
            }
            else
            {
                rateButtonText.text = rateButtonStringJP;
            }
        }
        else
        {
            // The US branch applies the same per-label rule with the US keys and strings.
            if (!string.IsNullOrEmpty(ServerKeyGet.RateDialogTitleUS))
            {
                titleText.text = ServerKeyGet.RateDialogTitleUS;
            }
            else
            {
                titleText.text = titleStringUS;
            }

            if (!string.IsNullOrEmpty(ServerKeyGet.RateDialogMessageUS))
            {
                messageText.text = ServerKeyGet.RateDialogMessageUS;
            }
            else
            {
                messageText.text = messageStringUS;
            }
            if (!string.IsNullOrEmpty(ServerKeyGet.RateDialogRateButtonUS))
            {
                rateButtonText.text = ServerKeyGet.RateDialogRateButtonUS;
            }
            else
            {
                rateButtonText.text = rateButtonStringUS;
            }
        }
    }
}
