/*
 * Plays firstAnime at a set speed and, on Tap, replaces its controller with secondAnime.
 * actionType decides whether later taps swap again and whether the Loop restart keeps running
 * afterwards. Both the restart in Update and the swap in Tap disable and re-enable this whole
 * object, which resets the Animator to its entry state.
 */
using UnityEngine;

public class AnimationMotionObject : MonoBehaviour
{
    [SerializeField]
    private Animator firstAnime;
    [SerializeField]
    private RuntimeAnimatorController secondAnime;

    [SerializeField]
    private LoopType loopType;
    [SerializeField]
    private ActionType actionType;
    [SerializeField]
    private float animationSpeed = 1f;
    [SerializeField]
    private float LoopPositon = 1f;

    private AnimatorStateInfo animInfo;

    private int tapCount;

    private void Update()
    {
        // Applied every frame, so a change to animationSpeed takes effect at once.
        firstAnime.speed = animationSpeed;
        switch (loopType)
        {
            case LoopType.Loop:
                animInfo = firstAnime.GetCurrentAnimatorStateInfo(0);
                // The integer part of normalizedTime counts completed loops, so with LoopPositon 1
                // the object restarts after one full pass of the state.
                if (animInfo.normalizedTime >= LoopPositon)
                {
                    gameObject.SetActive(false);
                    gameObject.SetActive(true);
                }
                break;

            default:
                break;
        }
    }
    public void Tap()
    {
        switch (actionType)
        {
            case ActionType.None:
                return;

            case ActionType.TapSecond:
            case ActionType.TapSecondLoop:
                // TapSecond and TapSecondLoop react only to the first tap, while TapSecondMany and
                // TapSecondManyLoop swap on every tap.
                if (tapCount != 0)
                {
                    return;
                }
                break;

            default:
                break;
        }
        tapCount++;

        firstAnime.runtimeAnimatorController = secondAnime;
        gameObject.SetActive(false);
        gameObject.SetActive(true);

        // The non-loop variants clear loopType so Update no longer restarts the second animation;
        // the Loop variants keep whatever loopType was set.
        switch (actionType)
        {
            case ActionType.TapSecond:
            case ActionType.TapSecondMany:
                loopType = LoopType.None;
                break;
            default:
                break;
        }
    }
    public enum ActionType
    {
        None,
        TapSecond,
        TapSecondLoop,
        TapSecondMany,
        TapSecondManyLoop
    }
    public enum LoopType
    {
        None,
        Loop
    }
}
