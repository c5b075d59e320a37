using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Both state hooks are empty, so attaching this to a state has no effect.
/// </summary>
public class Animator_EggLottery_HideCurrentShowEgg : StateMachineBehaviour
{
    public Animator_EggLottery_HideCurrentShowEgg()
    {
    }


    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
