// Plain stand-in for the Unity engine's UI Image, not the engine: it prints the sprite it is given
// and when it is shown or hidden.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        Sprite current;
        bool shown = true;

        public Sprite sprite
        {
            get => current;
            set
            {
                current = value;
                Engine.Log(gameObject.name + " image " + (value == null ? "none" : value.name));
            }
        }

        public override bool enabled
        {
            get => shown;
            set
            {
                shown = value;
                Engine.Log(gameObject.name + " image " + (value ? "shown" : "hidden"));
            }
        }
    }
}
