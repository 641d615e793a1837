/*
 * Plays a tap animation on this object's Animator by assigning a controller on Tap: the one from
 * tapAnim, or tapAnim2 when anim2 is set. OnEnable clears the controller so nothing plays until
 * the next tap.
 */
using UnityEngine;

public class ButtonTapAnimation : MonoBehaviour
{
    private const float CoolTime = 0.05f;

    private bool touchLate;
    private bool down;
    [SerializeField]
    private bool set;
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private Animator tapAnim;
    private float timer;
    private bool tapEnable;
    [SerializeField]
    private bool anim2;
    [SerializeField]
    RuntimeAnimatorController tapAnim2;

    private bool firstFlg = false;

    private void OnEnable() {
        anim.runtimeAnimatorController = null;
        touchLate = true;
        firstFlg = false;

    }
    private void OnValidate()
    {
        if (set)
        {
            set = false;
        }
        // Editor-time setup adds an Animator if this object lacks one and reloads tapAnim from the
        // Resources path; set is simply cleared, acting as a self-resetting inspector checkbox.
        anim = gameObject.GetComponent<Animator>();
        if (anim == null)
        {
            gameObject.AddComponent<Animator>();
            anim = gameObject.GetComponent<Animator>();
        }
        string path = "Animation/ButtonTapAnimation";
        tapAnim = Resources.Load<Animator>(path);
    }
    public void Tap()
    {
        if (!anim2)
        {
            // The controller is cleared first so each tap assigns it anew, even when it is already
            // in place.
            anim.runtimeAnimatorController = null;
            anim.runtimeAnimatorController = tapAnim.runtimeAnimatorController;
        }
        else
        {
            anim.runtimeAnimatorController = null;
            anim.runtimeAnimatorController = tapAnim2;
        }
    }
}
