// Stand-in for Unity's UI module (UnityEngine.UI), its events (UnityEngine.Events) and the
// UnityEngine.SceneManagement namespace: only the members that the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _calls = new List<Delegate>();

        protected void Add(Delegate call)
        {
            _calls.Add(call);
        }

        /// <summary>Removes every call to the same method on the same target.</summary>
        protected void Remove(Delegate call)
        {
            _calls.RemoveAll(c => c.Equals(call));
        }

        protected IEnumerable<T> Calls<T>()
        {
            return _calls.OfType<T>().ToArray();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            Remove(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in Calls<UnityAction>())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Calls<UnityAction<T0>>())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    [RequireComponent(typeof(CanvasRenderer))]
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;

        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>(); }
        }

        /// <summary>Fades the renderer's alpha to alpha over duration seconds of frames.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            StartCoroutine(Fade(canvasRenderer.GetAlpha(), alpha, duration));
        }

        private IEnumerator Fade(float from, float to, float duration)
        {
            for (float t = 0; t < duration; t += Time.deltaTime)
            {
                canvasRenderer.SetAlpha(from + (to - from) * t / duration);
                yield return null;
            }
            canvasRenderer.SetAlpha(to);
        }
    }

    /// <summary>A MonoBehaviour as in the engine, so it can host coroutines.</summary>
    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : MonoBehaviour
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool _isOn;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        /// <summary>A change calls the onValueChanged listeners with the new value.</summary>
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn != value)
                {
                    _isOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only the namespace is used; nothing in it is called.</summary>
    public static class SceneManager
    {
    }
}
