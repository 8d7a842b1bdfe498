/*
 * A fading popup with a text message, driven by a CanvasGroup. Show sets the text and position,
 * then starts FadeIn. Update counts down the lifetime only when auto-close is on and no fade is
 * running, then starts FadeOut. FadeOut hides the background panel and then invokes the dismiss
 * callback.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class PopupMessage : MonoBehaviour
{
    [Header("UI References")]
    public TextMeshProUGUI messageText;
    public GameObject backgroundPanel;

    [Header("Fade Settings")]
    public float fadeDuration = 1f;

    private float lifetime;
    private bool autoClose;
    private UnityAction onDismissAction;
    private CanvasGroup canvasGroup;
    /// <summary>
    /// Set by both fades; while true, Update's countdown and HidePopup do nothing.
    /// </summary>
    private bool isFading = false;

    void Awake()
    {
        // The popup starts invisible and lets clicks pass through it until Show is called.
        canvasGroup = GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0f;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }

    void Update()
    {
        if (autoClose && !isFading)
        {
            lifetime -= Time.deltaTime;
            if (lifetime <= 0f)
            {
                // FadeOut sets isFading at once, so this fires only once per expiry.
                StartCoroutine(FadeOut());
            }
        }
    }

    /// <summary>
    /// Show the popup.
    /// </summary>
    /// <param name="message">Popup text</param>
    /// <param name="screenPosition">Position of popup</param>
    /// <param name="duration">Time before auto-close (ignored if requiresClick is true)</param>
    /// <param name="requiresClick">If true, popup stays until player taps</param>
    /// <param name="onDismiss">Callback when popup is closed</param>
    public void Show(string message, Vector2 screenPosition, float duration = 0f, bool requiresClick = false, UnityAction onDismiss = null)
    {
        messageText.text = message;
        onDismissAction = onDismiss;

        // Decide on auto-close
        autoClose = (duration > 0f) && !requiresClick;
        // The countdown starts only after FadeIn ends. With duration 5 and fadeDuration 1, the
        // popup appears over 1 s, stays 5 s, then fades out over 1 s.
        lifetime = duration;

        // A new Show stops any running fade-out, so the earlier callback is dropped and replaced.
        StopAllCoroutines();
        StartCoroutine(FadeIn());

        // Force popup position
        Vector2 screenPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            transform.parent as RectTransform,
            screenPosition,
            null,
            out screenPoint
        );
        (transform as RectTransform).anchoredPosition = screenPosition;
    }


    /// <summary>
    /// Hides popup (for tap-to-dismiss or script calls).
    /// </summary>
    public void HidePopup()
    {
        // Calls made during either fade are ignored, including during the fade-in.
        if (!isFading)
        {
            StopAllCoroutines();
            StartCoroutine(FadeOut());
        }
    }

    IEnumerator FadeIn()
    {
        isFading = true;
        backgroundPanel.SetActive(true);
        canvasGroup.blocksRaycasts = true;
        canvasGroup.interactable = true;

        float time = 0f;
        while (time < fadeDuration)
        {
            // The alpha reaches 1 only through the line after the loop, since time/fadeDuration
            // stays below 1 inside it.
            canvasGroup.alpha = Mathf.Lerp(0f, 1f, time / fadeDuration);
            time += Time.deltaTime;
            yield return null;
        }
        canvasGroup.alpha = 1f;
        isFading = false;
    }

    IEnumerator FadeOut()
    {
        isFading = true;
        // Turning auto-close off keeps Update from starting a second fade-out after this one ends.
        autoClose = false;
        canvasGroup.blocksRaycasts = false;
        canvasGroup.interactable = false;

        float time = 0f;
        while (time < fadeDuration)
        {
            canvasGroup.alpha = Mathf.Lerp(1f, 0f, time / fadeDuration);
            time += Time.deltaTime;
            yield return null;
        }

        canvasGroup.alpha = 0f;
        backgroundPanel.SetActive(false);
        // The callback runs only when the fade-out finishes, so a Show that interrupts it skips
        // the callback.
        isFading = false;

        // Call back when done
        onDismissAction?.Invoke();
    }
}
