// Stand-in for Unity's UI package and scene manager: the members that src/ uses.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        private Sprite shown;
        private Color tint = Color.white;
        private Color drawnTint = Color.white;

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                if (shown != value)
                {
                    shown = value;
                    Engine.Show("[image] " + name + ": " + (value == null ? "none" : value.name));
                }
            }
        }

        public Color color
        {
            get { return tint; }
            set
            {
                tint = value;
                Engine.frameEnd.Add(Draw);
            }
        }

        // The screen shows the colour that the image has at the end of the frame.
        private void Draw()
        {
            if (!drawnTint.Equals(tint))
            {
                drawnTint = tint;
                Engine.Show("[image] " + name + ": " + tint);
            }
        }

        // Sizes the RectTransform to the sprite's pixels.
        public void SetNativeSize()
        {
            if (shown != null)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(shown.rect.width, shown.rect.height);
            }
        }
    }

    public class Slider : Behaviour
    {
        private float current;
        private float maximum = 1f;

        // Stays within 0..maxValue.
        public float value
        {
            get { return current; }
            set { current = System.Math.Clamp(value, 0f, maximum); }
        }

        public float maxValue
        {
            get { return maximum; }
            set
            {
                maximum = value;
                this.value = current;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Completes at the start of the next frame.
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
