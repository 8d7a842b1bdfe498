/*
 * Plays a list of sprites as a looping flipbook on a UI Image or a SpriteRenderer on the same
 * object. The frames come from the inspector array, or from a Resources folder that Awake loads
 * when one is set. Each time the component is enabled, a single coroutine restarts the loop: every
 * frame is shown once, then playback pauses before it starts over.
 */
using UnityEngine;
using System.Linq;

public class SimpleFrameAnimator : MonoBehaviour
{
    [Header("Frames")]
    [Tooltip("Assign your frames here OR set Resources Folder below.")]
    public Sprite[] frames;

    [Tooltip("Optional: If you move your frames under Assets/Resources/, set this to the folder path inside Resources.\nExample: Images/tutorial/new/ClickAnimation")]
    public string resourcesFolder = "";

    [Header("Playback")]
    [Range(1, 60)]
    public float framesPerSecond = 4f;

    [Min(0)]
    public float pauseSeconds = 1f;

    private UnityEngine.UI.Image uiImage;
    private SpriteRenderer spriteRenderer;

    void Awake()
    {
        uiImage = GetComponent<UnityEngine.UI.Image>();
        spriteRenderer = GetComponent<SpriteRenderer>();

        // A non-empty folder path replaces any frames assigned in the inspector.
        if (!string.IsNullOrEmpty(resourcesFolder))
        {
            // Load all sprites in the folder sorted by name
            frames = Resources.LoadAll<Sprite>(resourcesFolder)
                              .OrderBy(s => s.name)
                              .ToArray();
        }
    }

    void OnEnable()
    {
        // With no frames the loop never starts, and the warning is logged on every enable.
        if (frames == null || frames.Length == 0)
        {
            Debug.LogWarning("[SimpleFrameAnimator] No frames assigned/loaded.");
            return;
        }
        // Disabling only the component does not stop its coroutines, so without this a re-enable
        // would run two loops at once.
        StopAllCoroutines();
        StartCoroutine(PlayLoop());
    }

    private System.Collections.IEnumerator PlayLoop()
    {
        // This is read once per start, so later changes to framesPerSecond wait for the next
        // enable. At 4 fps each frame lasts 0.25 s, so 8 frames plus the 1 s pause make a 3 s
        // cycle.
        float frameDuration = 1f / framesPerSecond;
        while (true)
        {
            for (int i = 0; i < frames.Length; i++)
            {
                ApplySprite(frames[i]);
                yield return new WaitForSeconds(frameDuration);
            }
            yield return new WaitForSeconds(pauseSeconds);
        }
    }

    private void ApplySprite(Sprite s)
    {
        // If both components are present the Image wins, and the SpriteRenderer is never updated.
        if (uiImage != null)
        {
            uiImage.sprite = s;
        }
        else if (spriteRenderer != null)
        {
            spriteRenderer.sprite = s;
        }
        else
        {
            Debug.LogWarning("[SimpleFrameAnimator] No Image or SpriteRenderer found on this GameObject.");
        }
    }
}
