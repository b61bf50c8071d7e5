// Stand-in for Unity (UnityEngine.UI): the UI elements the scripts set.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value, maxValue = 1;
    }
}
