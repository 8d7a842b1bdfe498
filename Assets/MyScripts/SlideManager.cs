/*
 * Runs a tutorial as a row of slide GameObjects, with exactly one slide active at a time. Start
 * finds the text labels on the buttons, writes a fixed text into each slide, shows the first slide
 * and wires the buttons. NextSlide and PreviousSlide move the shared index and call ShowSlide,
 * which switches slides, enables or disables Back, and relabels Next. Next on the last slide, or
 * Skip at any time, loads the "Intro" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class SlideManager : MonoBehaviour
{
    public GameObject[] slides;
    public Button nextButton;
    public Button backButton;
    public Button skipButton;
    /// <summary>
    /// Always kept between 0 and slides.Length - 1 by NextSlide and PreviousSlide.
    /// </summary>
    private int currentSlideIndex = 0;

    // Array to hold texts for each slide
    private string[] slideTexts;
    // Reference to the TMP_Text component on the nextButton
    private TMP_Text nextButtonText;
    // Reference to the TMP_Text component on the backButton
    private TMP_Text backButtonText;
    // Reference to the TMP_Text component on the skipButton
    private TMP_Text skipButtonText;

    void Start()
    {
        // The true argument also searches inactive children, so labels that start hidden are still
        // found.
        if (nextButton != null)
        {
            // Try to get the TMP_Text component in the button's children
            nextButtonText = nextButton.GetComponentInChildren<TMP_Text>(true);
        }

        if (backButton != null)
        {
            backButtonText = backButton.GetComponentInChildren<TMP_Text>(true);
        }
        if (skipButton != null)
        {
            skipButtonText = skipButton.GetComponentInChildren<TMP_Text>(true);
        }
        // Initialize backButton text to "BACK" at Start
        if (backButtonText != null)
        {
            backButtonText.text = "BACK";
        }
        else
        {
            Debug.LogWarning("SlideManager: No TMP_Text found under Back button.");
        }

        // Initialize skipButton text to "SKIP"
        if (skipButtonText != null)
        {
            skipButtonText.text = "SKIP";
        }
        else
        {
            Debug.LogWarning("SlideManager: No TMP_Text found under Skip button.");
        }

        // Slide texts, one per slide
        slideTexts = new string[]
        {
            "Welcome to ATC School!  My job is to make you the best air traffic controller on the planet.  This job can get a little intense.",
            "We are in the business of moving airplanes quickly.  Your job is to make sure airplanes don't crash on the runway.",
            "The airlines and passengers expect perfection from you, and so do I.  Move your departures as fast as possible, but avoid the arriving airplanes. Got it?",
            "Look around the airport by dragging the screen.  There's stuff happening all around you.",
            "To get things going, select a parked aircraft.  Assign them each a departure runway of your choice.  Try to be strategic!",
            "Arrivals land themselves. you don't have to do anything for them.  However, if you select them you can adjust their flight paths.",
            "There are two types of radar:  Ground radar and air radar.  In this image, you see aircraft on the ground.",
            "Note the different colours.  Red means the aircraft wants to taxi for takeoff.  Orange means the aircraft is waiting on instructions from you.",
            "Air radar shows you arriving airplanes, and depicts their assigned flight path and runway.  If you give them speed assignments, they will turn red or blue colour.",
            "Don’t let an aircraft takeoff while another aircraft is about to land.  Watch out for crossing runways, too!",
            "Click the camera icon to access different game views.  \"Satellite cam\" gives the game a \"2D\" feel, which can be helpful.",
            "You're ready! Good luck and have fun!"
        };

        // Apply texts at Start
        ApplyTextToSlides();

        // This runs after ApplyTextToSlides, so every slide already holds its text before the
        // first one appears.
        ShowSlide(currentSlideIndex);

        // Add listeners
        if (nextButton != null)
        {
            // Listeners are added only here, and Start runs once, so each button gets one handler
            // from this script.
            nextButton.onClick.AddListener(NextSlide);
        }
        if (backButton != null)
        {
            backButton.onClick.AddListener(PreviousSlide);
        }
        if (skipButton != null)
        {
            skipButton.onClick.AddListener(SkipInstructions);
        }
    }

    // Loop through the slides and update the TMP_Text in each slide
    void ApplyTextToSlides()
    {
        // The loop stops at the shorter list: with 10 slides, texts 11 and 12 go unused; with 14
        // slides, the last two keep their own text.
        for (int i = 0; i < slides.Length && i < slideTexts.Length; i++)
        {
            TMP_Text slideText = slides[i].GetComponentInChildren<TMP_Text>(true);
            if (slideText != null)
            {
                slideText.text = slideTexts[i];
            }
            else
            {
                Debug.LogWarning($"SlideManager: No TMP_Text found in slide {i}");
            }
        }
    }

    void ShowSlide(int index)
    {
        // Display only the current slide
        for (int i = 0; i < slides.Length; i++)
        {
            // This runs for every slide each time, so a slide left active in the scene is hidden
            // as well.
            slides[i].SetActive(i == index);
        }

        // Make the Back button interactable except on first slide
        if (backButton != null)
        {
            // Back is only disabled on the first slide. Next stays usable on the last slide
            // because there it leaves the tutorial.
            backButton.interactable = (index > 0);
        }

        // Update the nextButton's TMP_Text if nextButtonText is available
        if (nextButtonText == null && nextButton != null)
        {
            // A label not found in Start is searched for again on each slide change.
            nextButtonText = nextButton.GetComponentInChildren<TMP_Text>(true);
        }

        if (nextButtonText != null)
        {
            // With 12 slides, index 11 shows "PLAY" and indexes 0 to 10 show "NEXT".
            nextButtonText.text = (index == slides.Length - 1) ? "PLAY" : "NEXT";
        }

        if (backButtonText == null && backButton != null)
        {
            // A Back label found late gets its "BACK" text here, since Start only set it on a
            // label it had found.
            backButtonText = backButton.GetComponentInChildren<TMP_Text>(true);
            if (backButtonText != null)
            {
                backButtonText.text = "BACK";
            }
        }
        if (skipButtonText == null && skipButton != null)
        {
            // Same late lookup and labelling as for Back.
            skipButtonText = skipButton.GetComponentInChildren<TMP_Text>(true);
            if (skipButtonText != null)
            {
                skipButtonText.text = "SKIP";
            }
        }
    }

    public void NextSlide()
    {
        // With 12 slides the index advances up to 11; pressing Next again leaves the tutorial.
        // With no slides the condition is always false, so Next goes straight to the scene load.
        if (currentSlideIndex < slides.Length - 1)
        {
            currentSlideIndex++;
            ShowSlide(currentSlideIndex);
        }
        else
        {
            SkipInstructions();
        }
    }

    public void PreviousSlide()
    {
        if (currentSlideIndex > 0)
        {
            currentSlideIndex--;
            ShowSlide(currentSlideIndex);
        }
    }

    public void SkipInstructions()
    {
        // The scene is loaded by name, so a scene called "Intro" must be in the build's scene
        // list.
        SceneManager.LoadScene("Intro");
    }
}
