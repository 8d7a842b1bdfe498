using UnityEngine;
using UnityEngine.Events;

public class PopupTester : MonoBehaviour
{
    public PopupMessage popup;

    /// <summary>
    /// All three calls go to the same popup in one frame. Which message remains visible is up to
    /// PopupMessage.
    /// </summary>
    void Start()
    {
        // Example 1: auto-close after 5s
        popup.Show("This popup fades in and out", new Vector2(600f, 400f), 5f);

        // Example 2: manual click only
        popup.Show("Click the button to dismiss", new Vector2(400f, 300f), 0f, true);

        // Example 3: dismiss waits for a gameplay event
        popup.Show("Wait for in-game event", new Vector2(600f, 100f), 0f, false, OnGameplayDismiss);
    }

    void OnGameplayDismiss()
    {
        Debug.Log("Popup was dismissed after gameplay trigger.");
    }
}
