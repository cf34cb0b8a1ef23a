// Stand-in for the Unity engine's UI widgets (UnityEngine.UI): each keeps the value that the
// scripts set or read; the start's show command prints Text and Image values.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Toggle : Component
    {
        public bool isOn = true;
    }
}
