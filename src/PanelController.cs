/*
 * Draws one board cell every frame from GameController's board: a stone when the cell holds true
 * or false, a move marker when it is empty and playable, and a last-move badge. It keeps the
 * previous frame's value in oneFrameBeforePanelState, so a change between true and false plays
 * ReverseAnime's flip, while the first value seen after Initialize is drawn at once. A click
 * becomes a panel number parsed from the object's name and goes to GameController, and a coroutine
 * can blink the hint images.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelController : MonoBehaviour {
	public GameController gameController;
    private ReverseAnime reverseAnime;
	public Image image;
	public Image putEnable;
    public Image hintBackImage;

	public Sprite black;
	public Sprite white;
    public Sprite canPut;
    public bool blackValidMove;
    public bool whiteValidMove;
	public bool isLastMove;
	public Image LastMove;

	/// <summary>
	/// Cell value seen on the previous ChangeState; null after Initialize, which makes the next
	/// stone appear without a flip.
	/// </summary>
	public bool? oneFrameBeforePanelState;

	//自分のパネル番号（左上から順に）
	public int index;

	//一行
	public int col;
	//一列
	public int row;
	public Text valueNumberText;

    public PanelCondition panelCondition = new PanelCondition();

    public void Initialize()
    {
        image.color = new Color(255, 255, 255, 0);
        // Copied once here; ChangeState reads these copies, so later changes in
        // gameController.gameValue show only after Initialize runs again.
        blackValidMove = gameController.gameValue.blackValidMove;
        whiteValidMove = gameController.gameValue.whiteValidMove;
        reverseAnime = this.GetComponent<ReverseAnime>();
        oneFrameBeforePanelState = null;
    }

    private void Update()
    {
        // While the static TsumeStageCreateMode flag is set, the cell stops redrawing itself.
        if (GameController.TsumeStageCreateMode == false)
        {
            ChangeState();
        }
    }

	//石を配置
	public void ChangeState () {
        bool black = true;

        // A speed rate of 0 gives an interval of 0, and ReverseAnime then jumps straight to its
        // final sprite.
        float interval = 0.1f * gameController.animationSpeedRate;

        image.transform.localScale = Vector3.one;

        // originalBoard holds true for black, false for white and null for empty, as the three
        // branches below show.
        if (gameController.originalBoard[row, col] == black)
        {
            image.color = new Color(255, 255, 255, 255);
            putEnable.color = new Color(255, 255, 255, 0);

            if (gameController.originalBoard[row, col] == true)
            {
                if (oneFrameBeforePanelState == true)
                {
                    // While a flip is playing its frames own the sprite, so the sprite is set only
                    // once the animation has ended.
                    if (reverseAnime.animationNow == false)
                    {
                        image.sprite = this.black;
                    }

                    oneFrameBeforePanelState = true;
                }
                else if (oneFrameBeforePanelState == false)
                {
                    // The cell changed from false to true since the last frame, so the flip is
                    // played instead of swapping the sprite.
                    reverseAnime.Reverse(false, interval);
                    oneFrameBeforePanelState = true;
                }
                else
                {
                    //ここが2回入るのはおかしい
                    image.sprite = this.black;
                    oneFrameBeforePanelState = true;
                }
            }
        }
        else if (gameController.originalBoard[row, col] == false)
        {
            image.color = new Color(255, 255, 255, 255);
            putEnable.color = new Color(255, 255, 255, 0);

            if (oneFrameBeforePanelState == black)
            {
                reverseAnime.Reverse(true, interval);
                oneFrameBeforePanelState = false;
            }
            else if (oneFrameBeforePanelState == false)
            {
                if (reverseAnime.animationNow == false)
                {
                    image.sprite = white;
                }

                oneFrameBeforePanelState = false;
            }
            else
            {
                //ここが2回入るのはおかしい
                image.sprite = white;
                oneFrameBeforePanelState = false;
            }
        }
        else
        {
            //白も黒も配置されていない場合
            image.transform.localScale = Vector3.one;
            image.color = new Color(255, 255, 255, 0);

            //石が置ける場所なら
            if (gameController.putEnabled[row, col] == true)
            {
                // Odd turns are black's and even turns white's, so the marker shows only if the
                // side to move has a valid move; on turn 3 with blackValidMove false it stays
                // hidden.
                if ((gameController.gameValue.turn % 2 == 1 && blackValidMove) || ((gameController.gameValue.turn % 2 == 0) && whiteValidMove))
                {
                    putEnable.color = Color.white;

                    putEnable.transform.localScale = Vector3.one;
                }
                else
                {
                    putEnable.color = new Color(255, 255, 255, 0);
                }
            }
            else {
                putEnable.color = new Color(255, 255, 255, 0);
            }
        }

		LastMove.gameObject.SetActive (isLastMove);
    }

	//盤面がクリックされたという情報をゲームコントローラーに送る
	public void OnPanelClicked () {
		string stageName = this.name;
		// Drops the first 7 characters and the last one, so a name such as "Panel (12)" gives 12;
		// a name whose middle part is not a number makes int.Parse throw.
		int targetIndex = int.Parse (stageName.Substring (7, stageName.Length - 8));
		gameController.SendMessage ("OnPanelClicked", targetIndex);
	}

    Coroutine coroutine;
    public void StartTenmetu()
    {
        coroutine = StartCoroutine(Tenmetu());
    }

    public void StopTenmetu()
    {
        if(coroutine != null)
            StopCoroutine(coroutine);

        // Both images are left enabled after stopping, whatever phase the blink was in.
        hintBackImage.enabled = true;
        putEnable.enabled = true;
    }

    IEnumerator Tenmetu()
    {
        while (true)
        {
            hintBackImage.enabled = !hintBackImage.enabled;
            putEnable.enabled = hintBackImage.enabled;
            yield return new WaitForSeconds(0.5f);
        }
    }
}
