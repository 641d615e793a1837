/*
 * Each time the object is enabled, it sets up a three-step review prompt and shows the first
 * dialog. The texts and URLs for each dialog come from ServerKeyGet, using the NotJP set when the
 * isJapanese preference is non-zero and the JP set otherwise. The first dialog's callbacks open
 * the second or third dialog, or open a URL and hide this object. The second and third dialogs
 * report the choice through escapeButtonController, and the third can also show the feedback
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AppReviewDialogManager : MonoBehaviour {

    [SerializeField]
    EscapeButtonController escapeButtonController = null;

    [SerializeField]
    AppReviewDialog firstDialog = null;

    [SerializeField]
    AppReviewDialog secondDialog = null;

    [SerializeField]
    AppReviewDialog thirdDialog = null;

    [SerializeField] FeedBackManager feedBackManager = null;

    void OnEnable() {
        //鯖用追加
        int key = PlayerPrefs.GetInt("isJapanese");
        // Reused for all three dialogs; each block overwrites them before the matching SetInfo
        // call reads them.
        string text = string.Empty;
        string upperText = string.Empty;
        string downerText = string.Empty;
        string upperUrl = string.Empty;
        string downerUrl = string.Empty;

        text = key != 0 ? ServerKeyGet.ServerReviewFirstTextNotJP : ServerKeyGet.ServerReviewFirstTextJP;
        upperText = key != 0 ? ServerKeyGet.ServerReviewFirstUpperTextNotJP : ServerKeyGet.ServerReviewFirstUpperTextJP;
        downerText = key != 0 ? ServerKeyGet.ServerReviewFirstDownerTextNotJP : ServerKeyGet.ServerReviewFirstDownerTextJP;
        upperUrl = key != 0 ? ServerKeyGet.ServerReviewFirstUpperURLNotJP : ServerKeyGet.ServerReviewFirstUpperURLJP;
        downerUrl = key != 0 ? ServerKeyGet.ServerReviewFirstDownerURLNotJP : ServerKeyGet.ServerReviewFirstDownerURLJP;
        //鯖用ここまで

        firstDialog.SetInfo(

            text,

        upperText,

        downerText,

        upperUrl,

        downerUrl,

        () => {

            // The first no-argument callback shows the second dialog, and the next one shows the
            // third.
            secondDialog.gameObject.SetActive(true);

        }, () => {

            thirdDialog.gameObject.SetActive(true);

        }, (t) => {

            // Both string callbacks for the first dialog open the received URL and then deactivate
            // this manager's object.
            Application.OpenURL(t);

            gameObject.SetActive(false);

        }, (t) => {

            Application.OpenURL(t);

            gameObject.SetActive(false);

        });

        //鯖用追加
        text = key != 0 ? ServerKeyGet.ServerReviewSecondTextNotJP : ServerKeyGet.ServerReviewSecondTextJP;
        upperText = key != 0 ? ServerKeyGet.ServerReviewSecondUpperTextNotJP : ServerKeyGet.ServerReviewSecondUpperTextJP;
        downerText = key != 0 ? ServerKeyGet.ServerReviewSecondDownerTextNotJP : ServerKeyGet.ServerReviewSecondDownerTextJP;
        upperUrl = key != 0 ? ServerKeyGet.ServerReviewSecondUpperURLNotJP : ServerKeyGet.ServerReviewSecondUpperURLJP;
        downerUrl = key != 0 ? ServerKeyGet.ServerReviewSecondDownerURLNotJP : ServerKeyGet.ServerReviewSecondDownerURLJP;
        //鯖用ここまで

        secondDialog.SetInfo(

            text,

            upperText,

            downerText,

            upperUrl,

            downerUrl,

            escapeButtonController.OnRateThisAppCall,

            escapeButtonController.OnDonotRateThisAppCall,

            (t) => {

                // This string callback ignores its argument and only calls OnRateThisAppCall,
                // while the next one opens its URL before calling OnDonotRateThisAppCall.
                escapeButtonController.OnRateThisAppCall();

            }, (t) => {

                Application.OpenURL(t);

                escapeButtonController.OnDonotRateThisAppCall();

            });


        //鯖用追加
        text = key != 0 ? ServerKeyGet.ServerReviewThirdTextNotJP : ServerKeyGet.ServerReviewThirdTextJP;
        upperText = key != 0 ? ServerKeyGet.ServerReviewThirdUpperTextNotJP : ServerKeyGet.ServerReviewThirdUpperTextJP;
        downerText = key != 0 ? ServerKeyGet.ServerReviewThirdDownerTextNotJP : ServerKeyGet.ServerReviewThirdDownerTextJP;
        upperUrl = key != 0 ? ServerKeyGet.ServerReviewThirdUpperURLNotJP : ServerKeyGet.ServerReviewThirdUpperURLJP;
        downerUrl = key != 0 ? ServerKeyGet.ServerReviewThirdDownerURLNotJP : ServerKeyGet.ServerReviewThirdDownerURLJP;
        //鯖用ここまで
        thirdDialog.SetInfo(

        text,

        upperText,

        downerText,

        upperUrl,

        downerUrl,

        () => feedBackManager.gameObject.SetActive(true),

        () => escapeButtonController.OnDonotRateThisAppCall(),

        (t) => {

            Application.OpenURL(t);

            escapeButtonController.OnDonotRateThisAppCall();

        }, (t) => {

            Application.OpenURL(t);

            escapeButtonController.OnDonotRateThisAppCall();

        });

        // Shown last, once all three dialogs hold their texts and callbacks, so every step the
        // user can reach is already set up.
        firstDialog.gameObject.SetActive(true);
    }

}
