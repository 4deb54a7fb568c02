/*
 * Resets the animator's GameOver bool when the state holding this behaviour exits.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverAnim : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("GameOver", false);
    }
}
