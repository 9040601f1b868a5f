// Stand-in for Unity's UI module (UnityEngine.UI): the widgets' values the game's scripts read and
// set. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour { public Sprite overrideSprite; }

    public class Button : Behaviour { public bool interactable = true; }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0);
    }

    /// <summary>A slider from 0 to 1, whose value is kept in that range.</summary>
    public class Slider : Behaviour
    {
        float current;
        public float value { get => current; set => current = System.Math.Clamp(value, 0f, 1f); }
    }
}
