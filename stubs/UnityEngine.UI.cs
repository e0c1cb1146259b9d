// Plain stand-in for Unity's UI package (namespace UnityEngine.UI), not rebuilt: the few members the
// game's scripts read and write. Nothing is drawn; the host prints what these hold.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }
}
