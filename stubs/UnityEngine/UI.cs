// Stand-in for the engine (not the engine itself): the interface pieces the scripts touch. Nothing is drawn;
// host/ reads their state to print the screen and presses buttons directly.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T>(T value);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                try { call(); }
                catch (System.Exception e) { Engine.LogException(e); }
            }
        }
    }

    public class UnityEvent<T>
    {
        readonly List<UnityAction<T>> listeners = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> call) => listeners.Add(call);
        public void Invoke(T value)
        {
            foreach (UnityAction<T> call in listeners.ToArray())
            {
                try { call(value); }
                catch (System.Exception e) { Engine.LogException(e); }
            }
        }
    }
}

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
        public static void ForceUpdateCanvases() { }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>Setting a new value calls onValueChanged, as the engine does.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The pointer is never over the interface here: host/ presses interface buttons directly.</summary>
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public bool IsPointerOverGameObject() => false;
        public bool IsPointerOverGameObject(int pointerId) => false;
    }
}
