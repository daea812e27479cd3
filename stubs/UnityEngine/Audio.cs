// A plain stand-in for the Unity engine: audio that is noted rather than heard, UI events, buttons,
// sliders, pointer events and text. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>Host side: the names of the clips played, by every source, while not paused.</summary>
        public static List<string> heard = new List<string>();
        public AudioClip clip;
        public bool paused { get; private set; }

        public void Play() => Hear(clip);
        public void PlayOneShot(AudioClip clip) => Hear(clip);
        public void Pause() => paused = true;
        public void UnPause() => paused = false;

        void Hear(AudioClip c)
        {
            if (!paused) heard.Add(c == null ? "(no clip)" : c.name);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        /// <summary>Host side: the values set, by name.</summary>
        public Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        Action<T0> calls;
        public void AddListener(Action<T0> call) => calls += call;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>A new value tells onValueChanged.</summary>
        public float value
        {
            get => current;
            set { if (current != value) { current = value; onValueChanged.Invoke(value); } }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text;
        public void SetText(string sourceText) => text = sourceText;
    }
}
