/*
 * Alternates one Animator between the controllers taken from anim1 and anim2 on each accepted
 * click, restarting it each time.
 */
using UnityEngine;

public class AnimationChangeButton : MonoBehaviour
{
    [SerializeField] private Animator animator;

    [SerializeField] private Animator anim1;
    [SerializeField] private Animator anim2;

    protected AnimatorStateInfo firstTutaAnimInfo;

    private int count;
    void Update()
    {
    }

    public void OnClick()
    {
        firstTutaAnimInfo = animator.GetCurrentAnimatorStateInfo(0);
        // A click is ignored while the layer-0 state is below 99% of its length, unless no
        // controller is assigned yet, so the first click always swaps.
        if (animator.runtimeAnimatorController != null && firstTutaAnimInfo.normalizedTime <= 0.99f)
        {
            return;
        }

        if (count == 0)
        {
            animator.runtimeAnimatorController = anim1.runtimeAnimatorController;
            // Turning the object off and on again resets the Animator so the new controller plays
            // from its entry state.
            animator.gameObject.SetActive(false);
            animator.gameObject.SetActive(true);
        }
        else
        {
            animator.runtimeAnimatorController = anim2.runtimeAnimatorController;
            animator.gameObject.SetActive(false);
            animator.gameObject.SetActive(true);
        }

        count++;

        // count cycles 0, 1, 0, so anim1 and anim2 take turns.
        if (count == 2)
        {
            count = 0;
        }
    }
}
