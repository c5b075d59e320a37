/*
 * Timeline behaviour whose fields are copied in by AnimEnd_PlayableAsset; when its clip starts
 * playing, it triggers a UI action chosen by EventID. 1 shows the egg, 2 hides the OpenTimeLBO
 * panel, and any other value does nothing; each singleton is null-checked first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;

public  class AnimEnd_PlayableBehaviour : PlayableBehaviour
{
    public GameObject m_MySceneObject;
    public Vector3 m_SceneObjectVelocity;
    public int EventID;


    // Called each frame while the state is set to Play
    public override void PrepareFrame(Playable playable, FrameData frameData)
    {
    }

    public override void OnBehaviourPlay(Playable playable, FrameData frameData)
    {


        if (EventID == 1)
        {
            if (UI_ShowEggState.Instance != null)
            {
                UI_ShowEggState.Instance.ShowEgg();
            }
        }
        else if (EventID == 2)
        {
            if (OpenTimeLBO.Instance != null)
            {
                OpenTimeLBO.Instance.Hide();
            }
        }
    }
}
