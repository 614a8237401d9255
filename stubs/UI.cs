// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): the widgets' values the
// scripts set and read, and a button's click list. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() => calls.ForEach(c => c());
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;

        /// <summary>Kept in 0..1, as the engine does.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class RawImage : Behaviour { }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new();
    }
}
