/*
 * Sets up the title screen and routes to the tsume stage select. Start clears the tsume flags on
 * GameController, shows the debug object only in debug mode and picks the logo by language. The
 * first stage-select click offers a tutorial, and both answers record that the offer was seen.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleManager : MonoBehaviour
{
    [SerializeField]
    private GameObject debugObject;
    [SerializeField]
    private GameObject tsumeTutorialDialog;
    [SerializeField]
    private Image titleLogoImage;
    [SerializeField]
    private Sprite titleLogoSpriteJP;
    [SerializeField]
    private Sprite titleLogoSpriteEN;

    private void Start()
    {
        GameController.TsumeStageMode = false;
        GameController.TsumeTutorialFlg = false;
        if (GameController.DebugMode)
        {
            debugObject.gameObject.SetActive(true);
        }
        else
        {
            debugObject.gameObject.SetActive(false);
        }

        if(MultipleLanguage.Language == 0)
        {
            titleLogoImage.sprite = titleLogoSpriteJP;
        }
        else
        {
            titleLogoImage.sprite = titleLogoSpriteEN;
        }
    }

    public void DebugCoinPlusButton()
    {

    }

    public void OnStageSelectButtonClicked()
    {
        // The offer appears only while it has never been shown and no stars have been earned.
        if(SaveData.TsumeTutorialShown == 0 &&  SaveData.StarSum == 0)
        {
            tsumeTutorialDialog.gameObject.SetActive(true);
        }
        else
        {
            SceneChanger.SceneChangeStart("TsumeStageSelect");
        }
    }

    public void TutorialTumeYes()
    {
        SaveData.TsumeTutorialShown = 1;
        GameController.TsumeTutorialFlg = true;
        GameController.TsumeStageMode = true;
        // The tutorial starts on stage 1.
        GameController.TsumeStageNumber = 1;
        // With useSetting true, leaving Main returns to Title instead of the stage select.
        ReversiSingleton.instance.gameSetupInfo.useSetting = true;
        SceneChanger.SceneChangeStart("Main");
    }

    public void TutorialTumeNo()
    {
        SaveData.TsumeTutorialShown = 1;
        SceneChanger.SceneChangeStart("TsumeStageSelect");
    }
}
