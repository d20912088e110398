// Stand-in for the Unity engine: the UI components and the event system that clicks them.
using System;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class CanvasScaler : Component
    {
    }

    public class GraphicRaycaster : Component
    {
    }

    public class Graphic : Component
    {
        public Color color;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public Font font;
        public string text;
        public int fontSize;
        public TextAnchor alignment;
    }

    public class Image : Graphic
    {
    }

    public class Button : Component
    {
        public Graphic targetGraphic;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            internal Action calls;

            public void AddListener(Action call)
            {
                calls += call;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Each frame hands the input to the StandaloneInputModule beside it.
    /// </summary>
    public class EventSystem : MonoBehaviour
    {
        private void Update()
        {
            gameObject.GetComponent<StandaloneInputModule>()?.Process();
        }
    }

    public class StandaloneInputModule : MonoBehaviour
    {
        /// <summary>
        /// Clicks each active Button whose rect holds the click, under a canvas with a
        /// GraphicRaycaster. The canvas sits at the origin and fills the 1920x1080 screen.
        /// </summary>
        internal void Process()
        {
            foreach (Button button in Engine.Active<Button>().ToList())
            {
                var rect = (RectTransform)button.transform;
                if (Input.pointer is Vector2 click && Engine.Active<GraphicRaycaster>().Any(r => rect.IsChildOf(r.transform))
                    && Math.Abs(click.x - 960 - rect.position.x) <= rect.sizeDelta.x / 2
                    && Math.Abs(click.y - 540 - rect.position.y) <= rect.sizeDelta.y / 2)
                {
                    button.onClick.calls?.Invoke();
                }
            }
        }
    }
}
