/*
 * Clears the JustGotSick bool that HUD.GetSick sets, once the animator state holding this
 * behaviour exits.
 */
using UnityEngine;
using UnityEngine.UI;


public class GotSickAnim : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("JustGotSick", false);
        
    }
}
