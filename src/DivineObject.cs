/*
 * A tappable lottery card that plays a sprite sequence and reports back to DivineManager.
 * DivineButton asks the manager to draw, and the manager passes the prize to ResultSet, which
 * starts the animation. Update steps through the black or white sprite list chosen by isBlack. On
 * the last frame it shows the amount and waits TimeB, then calls ItemDialogOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DivineObject : MonoBehaviour {
	[SerializeField]
	private	DivineManager	divineManager;

	[SerializeField]
	private	Image	image;
	[SerializeField]
	private	List<Sprite>	whiteSpriteList;
	[SerializeField]
	private	List<Sprite>	blackSpriteList;
	[SerializeField]
	private Text		numText;



	public bool	isBlack = false;

	/// <summary>
	/// Index of the current sprite; Initialize sets it back to 0.
	/// </summary>
	private	int	turn = 0;
	/// <summary>
	/// TimeA is the delay between frames; TimeB is the wait on the last frame.
	/// </summary>
	private	float	TimeA = 0.1f;
	private	float	TimeB = 1.0f;
	private bool divineOK = false;

	bool animating = false;
	float animatingTimer = 0;

	DivineManager.Divine divine;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (animating) {
			animatingTimer -= Time.deltaTime;
			if (animatingTimer < 0) {
				turn++;

				List<Sprite> sprList = new List<Sprite> ();
				if (isBlack) {
					sprList = blackSpriteList;
				} else {
					sprList = whiteSpriteList;
				}

				animatingTimer = TimeA;

				if (turn < sprList.Count) {
					image.sprite = sprList[turn];
				}

				// With 4 sprites, turns 1 and 2 wait TimeA; turn 3 shows the last sprite and the
				// amount, then waits TimeB; turn 4 ends the animation.
				if (turn == sprList.Count - 1) {
					animatingTimer = TimeB;
					numText.text = "+" + divine.giftNum;
					numText.gameObject.transform.parent.gameObject.SetActive (true);
				}


				// Clearing animating means AnimationEnd runs once per ResultSet.
				if (turn == sprList.Count) {
					AnimationEnd ();
					animating = false;
				}

			}


		}
	}

	public	void	Initialize(){
		divineOK = true;
		turn = 0;
		numText.gameObject.transform.parent.gameObject.SetActive (false);

		List<Sprite> sprList = new List<Sprite> ();
		if(isBlack)
		{
			sprList = blackSpriteList;
		}
		else
		{
			sprList = whiteSpriteList;
		}

		image.sprite = sprList[0];
	}

	public	void	Divine()
	{
		divineOK = false;

	}

	public void DivineButton(){
		divineManager.Animation1Start (this);
	}

	public void ResultSet(DivineManager.Divine div){
		divine = div;
		animating = true;
	}

	private void AnimationEnd(){
		divineManager.ItemDialogOpen ();
	}
}
