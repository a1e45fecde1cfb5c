using System;
using static System.Reflection.BindingFlags;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene in the engine's place and presses the buttons named on input.
/// </summary>
public class Showroom
{
    private readonly GameObject car = new(), popups = new(), intro = new(), exit = new();
    private readonly Canvas canvas = new GameObject().AddComponent<Canvas>();
    private readonly Image overlay = new GameObject().AddComponent<Image>();

    public Showroom()
    {
        // off the pivot, so that its turning shows
        car.transform.position = new Vector3(2, 0.5f, 0);
        car.AddComponent<carRotator>().pivot = new();
        canvas.gameObject.SetActive(false);
        overlay.gameObject.AddComponent<OverlayFader>();
        popups.transform.position = new Vector3(0, .38f, -10.41f);
        intro.transform.SetParent(popups.transform);
        exit.transform.SetParent(popups.transform);
        exit.SetActive(false);
        PopupController controller = popups.AddComponent<PopupController>();

        // as the engine fills serialized fields
        foreach ((string name, object value) in new (string, object)[] { ("image", overlay), ("uiCanvas", canvas), ("carModel", car) })
        {
            typeof(PopupController).GetField(name, Instance | NonPublic).SetValue(controller, value);
        }
        // so that Start has run
        Run(1);
    }

    // as a button calls its method
    public void Press(string button)
    {
        foreach (MonoBehaviour target in new MonoBehaviour[] { car.GetComponent<carRotator>(), popups.GetComponent<PopupController>() })
        {
            var method = target.GetType().GetMethod(button, Instance | Public | DeclaredOnly);
            if (method != null)
            {
                method.Invoke(target, null);
                return;
            }
        }
        Console.WriteLine($"no button {button}");
    }

    public void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            MonoBehaviour.RunFrame(1 / 60f);
        }
    }

    public string State() => $"car {car.transform.position} rotating {car.GetComponent<carRotator>().isRotating}, popups {popups.transform.position}, canvas {canvas.gameObject.activeSelf}, intro {intro.activeSelf}, exit {exit.activeSelf}, overlay {overlay.color.a}";

    static void Main()
    {
        Showroom scene = new();
        while (Console.ReadLine() is string button)
        {
            scene.Press(button);
            // long enough for both fades
            scene.Run(120);
            Console.WriteLine(scene.State());
        }
    }
}
