using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Animator_EggLottery_StateScroll : StateMachineBehaviour
{
    public Animator_EggLottery_StateScroll()
    {
    }


    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Deactivates the Animator's own object on entry, which also halts its evaluation.
        animator.gameObject.SetActive(false);
    }
}
