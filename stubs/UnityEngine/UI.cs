// Stand-in for Unity's engine: the UI components (UnityEngine.UI) that the scripts use. Each holds its value;
// nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }

    public class Slider : Component {
        float current;
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();
        /// <summary>A change calls what the slider is wired to.</summary>
        public float value {
            get => current;
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }

    public class Scrollbar : Component {
        public float value;
    }

    public class Toggle : Component {
        bool on;
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        public bool isOn {
            get => on;
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }

    public struct ColorBlock {
        public Color normalColor, highlightedColor;
    }

    public class Button : Component {
        public ColorBlock colors;
    }

    public class CanvasRenderer : Component { }

    public class RawImage : Component {
        public Texture texture;
        public void SetNativeSize() { ((RectTransform)transform).sizeDelta = new Vector2(texture.width, texture.height); }
    }
}
