using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Fades, repositions and toggles UI around each popup change so every swap happens while the
/// screen is fully blacked out.
/// </summary>
public class PopupController : MonoBehaviour
{
    [Header("Game object holding the overlay fade script")]
    [SerializeField]
    private Image image;
    /// <summary>
    /// Resolved from the image in Start, so the image must carry an OverlayFader or every fade will
    /// throw.
    /// </summary>
    private OverlayFader colourFader;

    [SerializeField]
    [Header("Canvas holding the main UI controls")]
    private Canvas uiCanvas;
    [SerializeField]
    [Header("Main car model (holding the rotator script)")]
    private GameObject carModel;
    private carRotator rotator;
    // instruction popup
    private GameObject introPopup;

    // exit popup
    private GameObject exitPopup;

    // definining the instructions popup's off screen/on screen locations
    Vector3 popupOffScreen = new Vector3(0, -10, -10.41f);
    Vector3 popupOnScreen = new Vector3(0, .38f, -10.41f);

    // called when the scene is initialised
    void Start()
    {
        // finding the overlay image component
        colourFader = image.GetComponent<OverlayFader>();
        
        // finding the car's rotator script
        rotator = carModel.GetComponent<carRotator>();

        // finding child popups (Intro/Exit)
        introPopup = gameObject.transform.GetChild(0).gameObject;
        // Child order matters: the intro popup must be the first child and the exit popup the
        // second.
        exitPopup = gameObject.transform.GetChild(1).gameObject;
    }

    // called when the "Got it" button is selected
    public void CloseInstructions()
    {
        // stop any active intro fade coroutine (prevents clashes)
        StopCoroutine("FadeIntro");

        // starting close instructions coroutine
        StartCoroutine("FadeIntro");
    }

    // fades out, moves the instructions popup away and resets the car
    private IEnumerator FadeIntro()
    {
        // BLACKING OUT SCREEN

        // wait for screen to black out
        yield return colourFader.FadeInColour();

        // move the popup out of the scene
        transform.position = popupOffScreen;

        // activate UI canvas
        uiCanvas.gameObject.SetActive(true);

        // stops automatic rotation if it is running
        if (rotator.isRotating)
        {
            // Toggling only when rotating guarantees rotation ends stopped; an unconditional
            // toggle would restart a stopped car.
            rotator.ToggleRotate();
        }

        // resetting car rotation to starting position
        float oldY = carModel.transform.position.y;
        // Keeps the current height but recentres X and Z, undoing drift from rotating around the
        // pivot.
        carModel.transform.position = new Vector3(0, oldY, 0);
        carModel.transform.eulerAngles = new Vector3(0, 101.603f, 0);

        // UNFADING SCREEN 

        // fade screen in from black
        yield return colourFader.FadeOutColour();
    }

    // same method as above but for the exit popup - open pop-up instead
    public void OpenExitWarning()
    {
        // Coroutines are started by name so StopCoroutine with the same string can cancel a
        // running one, e.g. on a double tap.
        StopCoroutine("FadeExit");
        StartCoroutine("FadeExit");
    }

    public void ForwardToWebPage()
    {
        // Opens the page outside the app; no fade or popup change happens here.
        Application.OpenURL("https://www.dealer.example/new-cars/saloon.html");
    }

    public void CancelExit()
    {
        StopCoroutine("CancelExitFade");
        StartCoroutine("CancelExitFade");
    }

    // fade in and open application exit popup
    private IEnumerator FadeExit()
    {
        // BLACKING OUT SCREEN

        // wait for screen to black out
        yield return colourFader.FadeInColour();

        // moving popup on screen
        transform.position = popupOnScreen;

        // de-activate UI canvas
        uiCanvas.gameObject.SetActive(false);

        // de-activating intro popup
        introPopup.SetActive(false);

        // activate exit popup
        exitPopup.SetActive(true);

        // UNFADING SCREEN 

        // fade screen in from black
        yield return colourFader.FadeOutColour();
    }

    //  method runs when user has decided to remain in the app (no to exit application)
    private IEnumerator CancelExitFade()
    {
        // Fading in
        yield return colourFader.FadeInColour();

        // moving off screen
        transform.position = popupOffScreen;

        // enable UI
        uiCanvas.gameObject.SetActive(true);

        // Fading out...
        yield return colourFader.FadeOutColour();
    }
}
