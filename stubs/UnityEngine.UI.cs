// Stand-in for Unity's UI package (UnityEngine.UI): the widgets' state only, with clicks delivered
// by StandIn.Host.Click.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Graphic
    {
        private Material _Material;

        public Sprite sprite { get; set; }

        public float fillAmount { get; set; } = 1f;

        public Material material
        {
            // An unset material gives a new Material owned by this image alone, whereas Unity
            // returns the shared default UI material.
            get => _Material ?? (_Material = new Material());
            set => _Material = value;
        }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent
        {
            private readonly List<Action> _Listeners = new List<Action>();

            public void AddListener(Action call) => _Listeners.Add(call);

            public void RemoveAllListeners() => _Listeners.Clear();

            public void Invoke()
            {
                foreach (Action listener in _Listeners.ToArray()) listener();
            }
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent
        {
            private readonly List<Action<bool>> _Listeners = new List<Action<bool>>();

            public void AddListener(Action<bool> call) => _Listeners.Add(call);

            public void Invoke(bool value)
            {
                foreach (Action<bool> listener in _Listeners.ToArray()) listener(value);
            }
        }

        private bool _IsOn;

        public ToggleEvent onValueChanged { get; } = new ToggleEvent();

        /// <summary>
        /// Setting a new value raises onValueChanged, as in Unity.
        /// </summary>
        public bool isOn
        {
            get => _IsOn;
            set
            {
                if (_IsOn == value) return;
                _IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
