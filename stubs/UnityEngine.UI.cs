// Stand-in for the engine's UI components (UnityEngine.UI): only what the scripts and the host use.
// Nothing is drawn; the host prints the texts.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Slider : Behaviour
    {
        public float value;

        /// <summary>The handler wired in the scene; the host fires it when it moves the slider.</summary>
        public Action onValueChanged;
    }
}
