// Stand-in for Unity (UnityEngine, UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// sprites, sounds, the Animator, UI text/image/button, UnityEvent and pointer events. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>Blank art: a name and nothing else.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
        Sprite() { }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
        AudioClip() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets isPlaying, which never turns false again. Unity clears it once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public struct AnimatorStateInfo
    {
        /// <summary>
        /// Not in Unity, whose AnimatorStateInfo offers hashes and IsName rather than a name field.
        /// </summary>
        public string name;
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>Play records the state and runs the StateMachineBehaviours that the host put on the states left and entered.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, List<StateMachineBehaviour>> m_Behaviours = new Dictionary<string, List<StateMachineBehaviour>>();
        /// <summary>Not Unity API: the state last played, and the triggers set.</summary>
        public string CurrentState { get; private set; }
        public readonly List<string> Triggers = new List<string>();

        /// <summary>Not Unity API: what the Animator window does in Unity.</summary>
        public void AddStateBehaviour(string state, StateMachineBehaviour behaviour)
        {
            if (!m_Behaviours.ContainsKey(state)) m_Behaviours[state] = new List<StateMachineBehaviour>();
            m_Behaviours[state].Add(behaviour);
        }

        /// <summary>
        /// Switches state and runs the exit and enter callbacks at once, always with layer 0. Unity
        /// moves to the state on its next update and calls the behaviours then.
        /// </summary>
        public void Play(string stateName)
        {
            string left = CurrentState;
            CurrentState = stateName;
            if (left != null && m_Behaviours.TryGetValue(left, out List<StateMachineBehaviour> exits))
            {
                foreach (StateMachineBehaviour b in exits) b.OnStateExit(this, new AnimatorStateInfo { name = left }, 0);
            }
            if (m_Behaviours.TryGetValue(stateName, out List<StateMachineBehaviour> enters))
            {
                foreach (StateMachineBehaviour b in enters) b.OnStateEnter(this, new AnimatorStateInfo { name = stateName }, 0);
            }
        }

        /// <summary>
        /// Only records the name and takes no transition, whereas Unity uses the trigger to fire
        /// transitions in the controller.
        /// </summary>
        public void SetTrigger(string name) { Triggers.Add(name); }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // Checks only isActiveAndEnabled, whereas Unity's Button also requires interactable
            // and a left-button click.
            if (isActiveAndEnabled) onClick.Invoke();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> m_Calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { m_Calls.Add(call); }
        public void RemoveAllListeners() { m_Calls.Clear(); }
        public void Invoke() { foreach (UnityAction call in m_Calls.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { m_Calls.Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in m_Calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class PointerEventData : BaseEventData
    {
        public RaycastResult pointerPressRaycast;
        public RaycastResult pointerCurrentRaycast;
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T>(T handler, BaseEventData eventData);

        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, e) => h.OnPointerDown((PointerEventData)e);
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, e) => h.OnPointerUp((PointerEventData)e);
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, e) => h.OnPointerClick((PointerEventData)e);
        public static readonly EventFunction<IBeginDragHandler> beginDragHandler = (h, e) => h.OnBeginDrag((PointerEventData)e);
        public static readonly EventFunction<IDragHandler> dragHandler = (h, e) => h.OnDrag((PointerEventData)e);
        public static readonly EventFunction<IEndDragHandler> endDragHandler = (h, e) => h.OnEndDrag((PointerEventData)e);

        /// <summary>Sends the event to the first object, from root up its parents, that handles it; returns that object.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            for (Transform t = root.transform; t != null; t = t.parent)
            {
                bool handled = false;
                foreach (Component c in t.gameObject.m_Components.ToArray())
                {
                    if (c is T handler && (!(c is Behaviour b) || b.isActiveAndEnabled))
                    {
                        handled = true;
                        EngineHost.Guard(() => functor(handler, eventData));
                    }
                }
                if (handled) return t.gameObject;
            }
            return null;
        }
    }
}
