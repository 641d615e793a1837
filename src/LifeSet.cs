/*
 * Shows the life count every frame and, while not full, a minutes:seconds countdown to the next
 * life; the countdown's parent object is hidden when lives are full. A button handler opens the
 * life purchase dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeSet : MonoBehaviour
{
    [SerializeField]
    Text lifeNumText;
    [SerializeField]
    Text lifeRestTimeText;
    [SerializeField]
    GameObject lifeBuyDialog;
    // Use this for initialization
    void Start()
    {
        // Calls Update directly so the texts are filled before the first rendered frame.
        Update();
    }

    // Update is called once per frame
    void Update()
    {
        lifeNumText.text = SaveData.Life.ToString();
        if (LifeManager.IsLifeMax())
        {
            // The parent is hidden rather than the text, so any frame or label around the
            // countdown disappears with it.
            lifeRestTimeText.gameObject.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            lifeRestTimeText.gameObject.transform.parent.gameObject.SetActive(true);
            // RestTime is already clamped to 0 or more, so the span is never negative.
            System.TimeSpan ts = new System.TimeSpan(0, 0, LifeManager.RestTime());
            // Hours count as minutes, so 3900 seconds shows as 65:00.
            lifeRestTimeText.text = ((int)ts.TotalMinutes).ToString("00") + ":" + ts.Seconds.ToString("00");
        }
    }

    public void LifeUseDialogOpenButton()
    {
        lifeBuyDialog.gameObject.SetActive(true);
    }
}
