// Stand-in for the Unity engine's UI parts that the game's views hold.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : Component
    {
        public float value { get; set; }
    }

    public class Text : Component
    {
        public string text { get; set; }
    }

    public class ScrollRect : Component
    {
    }
}
