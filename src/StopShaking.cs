/*
 * Clears the Animator's shake bool when the attached state is exited.
 */
using UnityEngine;

public class StopShaking : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("shake", false);
    }
}
