// Stand-in for Unity (UnityEngine.Playables): PlayableDirector and the timeline clips it plays.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Playables
{
    public interface IExposedPropertyTable { }

    public struct FrameData { }

    public struct PlayableGraph
    {
        /// <summary>
        /// Always null here, whereas Unity returns the graph's resolver.
        /// </summary>
        public IExposedPropertyTable GetResolver() { return null; }
    }

    public struct Playable
    {
        internal PlayableBehaviour m_Behaviour;
    }

    public class PlayableBehaviour
    {
        /// <summary>
        /// Nothing here calls PrepareFrame, which Unity calls on each frame that a playable is
        /// evaluated.
        /// </summary>
        public virtual void PrepareFrame(Playable playable, FrameData info) { }
        public virtual void OnBehaviourPlay(Playable playable, FrameData info) { }
    }

    public struct ScriptPlayable<T> where T : PlayableBehaviour, new()
    {
        T m_Behaviour;
        public static ScriptPlayable<T> Create(PlayableGraph graph) { return new ScriptPlayable<T> { m_Behaviour = new T() }; }
        public T GetBehaviour() { return m_Behaviour; }
        public static implicit operator Playable(ScriptPlayable<T> playable) { return new Playable { m_Behaviour = playable.m_Behaviour }; }
    }

    public struct ExposedReference<T> where T : Object
    {
        public T defaultValue;
        /// <summary>
        /// Ignores the resolver and returns defaultValue, whereas Unity first looks the reference
        /// up in the resolver and falls back to defaultValue.
        /// </summary>
        public T Resolve(IExposedPropertyTable resolver) { return defaultValue; }
    }

    public abstract class PlayableAsset : ScriptableObject
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
    }

    /// <summary>Not Unity's API (its TimelineAsset is built in the editor): a plain timeline that the host
    /// fills — its length in seconds and clips, each played (OnBehaviourPlay) once its start is passed.</summary>
    public class TimelineAsset : PlayableAsset
    {
        public double duration;
        public List<TimelineClip> clips = new List<TimelineClip>();
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner) { return default(Playable); }
    }

    public class TimelineClip
    {
        public double start;
        public PlayableAsset asset;
    }

    public class PlayableDirector : Behaviour
    {
        public PlayableAsset playableAsset;
        public double time;
        bool m_Playing;
        readonly HashSet<TimelineClip> m_Fired = new HashSet<TimelineClip>();

        public void Play()
        {
            time = 0;
            m_Playing = true;
            m_Fired.Clear();
        }

        void Update()
        {
            if (!m_Playing) return;
            time += Time.deltaTime;
            TimelineAsset timeline = playableAsset as TimelineAsset;
            if (timeline == null) { m_Playing = false; return; }
            foreach (TimelineClip clip in timeline.clips.ToArray())
            {
                if (clip.start > time || !m_Fired.Add(clip)) continue;
                EngineHost.Guard(() =>
                {
                    Playable playable = clip.asset.CreatePlayable(new PlayableGraph(), gameObject);
                    if (playable.m_Behaviour != null) playable.m_Behaviour.OnBehaviourPlay(playable, new FrameData());
                });
            }
            m_Playing = time < timeline.duration;
        }
    }
}
