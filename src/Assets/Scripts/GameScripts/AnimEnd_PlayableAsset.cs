using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;

/// <summary>
/// Timeline clip asset that passes its EventID and target object to a fresh
/// AnimEnd_PlayableBehaviour.
/// </summary>
public  class AnimEnd_PlayableAsset : PlayableAsset
{
    public ExposedReference<GameObject> m_MySceneObject;
    public Vector3 m_SceneObjectVelocity;
    public int EventID;
    // Factory method that generates a playable based on this asset
    public override Playable CreatePlayable(PlayableGraph graph, GameObject myGameObject)
    {
        var playable = ScriptPlayable<AnimEnd_PlayableBehaviour>.Create(graph);
        AnimEnd_PlayableBehaviour clone = playable.GetBehaviour();
        // Assign the exposed property value to the behaviour by resolving the reference
        // The GameObject that's animating is the 'owner' and will be passed to the PlayableBehaviour
        // So, we need to determine the scene referenced object now and apply the resolved object to the behaviour
        clone.m_MySceneObject = m_MySceneObject.Resolve(graph.GetResolver());
        // EventID picks the action fired in OnBehaviourPlay; each clip gets its own behaviour, so
        // values copied here are per clip.
        clone.EventID = EventID;
        // Transfer any remaining properties to the playable behaviour
        clone.m_SceneObjectVelocity = m_SceneObjectVelocity;
        return playable;
    }
}
