// Plain stand-in for the Unity engine's UI Text, written from this game's calls.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
    }
}
