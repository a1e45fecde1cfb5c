using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Fades the alpha of the overlay image it sits on, to black out the screen and back.
/// </summary>
public class OverlayFader : MonoBehaviour
{
    // length of each fade in seconds
    public float fadeTime = 0.5f;

    public IEnumerator FadeInColour()
    {
        return Fade(0, 1);
    }

    public IEnumerator FadeOutColour()
    {
        return Fade(1, 0);
    }

    private IEnumerator Fade(float from, float to)
    {
        Image image = GetComponent<Image>();
        Color colour = image.color;
        for (float time = 0; time < fadeTime; time += Time.deltaTime)
        {
            colour.a = from + (to - from) * time / fadeTime;
            image.color = colour;
            yield return null;
        }
        // exactly at the end, whatever the last frame's length
        colour.a = to;
        image.color = colour;
    }
}
