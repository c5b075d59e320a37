using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Animator_EggLottery_StateEnd : StateMachineBehaviour
{
    public Animator_EggLottery_StateEnd()
    {
    }
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
    /// <summary>
    /// Runs on leaving the state, not entering; does nothing unless UI_EggLotteryManage sits on the
    /// Animator's own object.
    /// </summary>
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        UI_EggLotteryManage uiMagener = animator.gameObject.GetComponent<UI_EggLotteryManage>();
        if (uiMagener != null)
        {
            uiMagener.PlayHitTheJackpot();
        }
    }
}
