// The Unity engine's UI image, a plain stand-in.
namespace UnityEngine.UI;

public class Image : Component
{
    public Color color;
}
