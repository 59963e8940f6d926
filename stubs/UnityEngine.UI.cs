// The UI part of the stand-in for Unity in UnityEngine.cs, and the two namespaces that the scripts
// import but do not use.
namespace UnityEngine.UI
{
    public class Image
    {
        public Color color;
    }

    public class Slider
    {
        public float value;
    }

    public class Text
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.Animations
{
}
