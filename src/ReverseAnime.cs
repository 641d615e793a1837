/*
 * Plays a stone flip on an Image by stepping through five sprites, one per interval, and keeps
 * animationNow true meanwhile, so PanelController leaves the sprite alone until it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReverseAnime : MonoBehaviour {
	public Sprite Anime1;
	public Sprite Anime2;
	public Sprite Anime3;
	public Sprite Anime4;
	public Sprite Anime5;
	public Image image;


    public bool animationNow;

	// Use this for initialization
	void Start () {
        animationNow = false;
	}

    public void Reverse(bool isBlack, float interval)
    {
        StartCoroutine(_Reverse(isBlack, interval));
    }

	IEnumerator _Reverse(bool isBlack, float interval){

        animationNow = true;

        SoundManager.instance.CallSE(0);

		// true steps from Anime5 down and ends on Anime1; false steps from Anime1 up and ends on
		// Anime5.
		if (isBlack == true) {

            // With an interval of 0 or less only the final sprite is set, in the same frame the
            // coroutine starts.
            if (interval > 0)
            {
                image.sprite = Anime5;
                yield return new WaitForSeconds(interval);

                image.sprite = Anime4;
                yield return new WaitForSeconds(interval);

                image.sprite = Anime3;
                yield return new WaitForSeconds(interval);

                image.sprite = Anime2;
                yield return new WaitForSeconds(interval);
            }

			image.sprite = Anime1;
		} else {

            if (interval > 0)
            {
                image.sprite = Anime1;
                yield return new WaitForSeconds(interval);

                image.sprite = Anime2;
                yield return new WaitForSeconds(interval);

                image.sprite = Anime3;
                yield return new WaitForSeconds(interval);

                image.sprite = Anime4;
                yield return new WaitForSeconds(interval);
            }

			image.sprite = Anime5;
		}

        animationNow = false;
    }
}
