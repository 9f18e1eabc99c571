// Stand-in for the Unity engine's UI: texts, images, buttons and dropdowns that say what changes.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        private string shown = string.Empty;
        private Color tint;

        public string text
        {
            get => shown;
            set
            {
                if (value != shown)
                {
                    PlayerLoop.Show(name + ": " + value);
                }
                shown = value;
            }
        }

        public Color color
        {
            get => tint;
            set
            {
                if (!value.Equals(tint))
                {
                    PlayerLoop.Show(name + " turns " + value);
                }
                tint = value;
            }
        }
    }

    public class Image : Component
    {
        private Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set
            {
                shown = value;
                PlayerLoop.Show(name + " sprite " + value?.name);
            }
        }
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;
    }

    public class Dropdown : Component
    {
        /// <summary>
        /// Setting this fires no onValueChanged and leaves the caption as it was, unlike Unity.
        /// </summary>
        public int value { get; set; }
        public Text captionText { get; set; }
    }
}
