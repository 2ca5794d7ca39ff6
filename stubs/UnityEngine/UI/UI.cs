// Stand-in for Unity's UI components (UnityEngine.UI): plain holders of text, value and sprite.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float minValue = 0, maxValue = 1;
        float current;
        public float value
        {
            get { return current; }
            set { current = System.Math.Min(System.Math.Max(value, minValue), maxValue); }
        }
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
