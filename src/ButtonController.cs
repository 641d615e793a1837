/*
 * Handles menu buttons that switch scenes or change the language preference, and on every Awake
 * makes sure first-run defaults are in PlayerPrefs. The nested SettingInitializer does this in its
 * constructor, guarded by the isInitialized flag so that later runs leave stored values alone.
 */
using UnityEngine;


public class ButtonController : MonoBehaviour {

    public class SettingInitializer {
        public int isInitialized;

        /// <summary>
        /// デフォルトの設定
        /// </summary>
        public SettingInitializer() {
            isInitialized = PlayerPrefs.GetInt("isInitialized", 0);
            // Runs only while the flag is 0; setting it to 1 and saving at the end keeps user
            // changes from being reset on later launches.
            if (isInitialized == 0) {
                PlayerPrefs.SetInt("blackPlayer", 0); //先手
                PlayerPrefs.SetInt("whitePlayer", 1); //後手
                PlayerPrefs.SetInt("humanValidMove", 0); //手加減機能人ＯＦＦ
                PlayerPrefs.SetInt("cpValidMove", 1); //手加減機能ＣＰＵＯＮ

                //LanguageSetting
                SystemLanguage langName = Application.systemLanguage;
                Debug.Log(langName);
                // isJapanese becomes 0 for a Japanese system language and 1 otherwise;
                // AchiveManager and AppReviewDialogManager read any non-zero value as
                // non-Japanese.
                if (langName == SystemLanguage.Japanese) {
                    PlayerPrefs.SetInt("isJapanese", 0);
                } else {
                    PlayerPrefs.SetInt("isJapanese", 1);
                }

                PlayerPrefs.SetInt("isInitialized", 1);
                PlayerPrefs.Save();
            }
        }
    }

    bool startCalled = false;
    void Start() {
        startCalled = true;
    }
    public void Awake() {
        // Only the constructor's side effect matters; the created object is not kept.
        SettingInitializer isInit = new SettingInitializer();
    }

    public void OnLanguageSwitch() {
        int num = GetLanguage();
        // 0 becomes 1 and any other value becomes 0, then the Setting scene is loaded again to
        // show the new language.
        if (num == 0) {
            PlayerPrefs.SetInt("isJapanese", 1);
        } else {
            PlayerPrefs.SetInt("isJapanese", 0);
        }
        SceneChanger.SceneChangeStart("Setting");
        return;
    }

    public int GetLanguage() {
        return PlayerPrefs.GetInt("isJapanese");
    }

    public void OnLanguageSet(int language) {
        PlayerPrefs.SetInt("isJapanese", language);
        // Before Start has run, the value is only stored and no scene change happens.
        if (startCalled) {
            SceneChanger.SceneChangeStart("Setting");
        }

    }

    public void OnPlayButtonClicked() {
        // The two play buttons differ only in the useSetting flag they leave on the shared game
        // setup before loading Main.
        ReversiSingleton.instance.gameSetupInfo.useSetting = true;
        SceneChanger.SceneChangeStart("Main");
    }

    public void OnPlayStageButtonClicked() {
        ReversiSingleton.instance.gameSetupInfo.useSetting = false;
        SceneChanger.SceneChangeStart("Main");
    }

    public void OnRecordButtonClicked() {
        SceneChanger.SceneChangeStart("Record");
    }

    public void OnTitleButtonClicked() {
        SceneChanger.SceneChangeStart("Title");
    }

    public void OnSetingButtonClicked() {
        SceneChanger.SceneChangeStart("Setting");
    }

    public void OnRankingButtonClicked() {
        SceneChanger.SceneChangeStart("Ranking");
    }

    public void OnAchieveButtonClicked() {
        SceneChanger.SceneChangeStart("Achieve");
    }

}
