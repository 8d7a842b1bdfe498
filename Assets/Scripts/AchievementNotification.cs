using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// On "UI/Panels/achievementNotification/bg": shows a notification or an award for a few seconds, then hides it.
[RequireComponent(typeof(CanvasGroup))]
public class AchievementNotification : MonoBehaviour
{
    [Header("UI References")]
    public Text messageText;
    public GameObject awardImage;

    private CanvasGroup canvasGroup;

    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        // Hidden until showWindow is called.
        canvasGroup.alpha = 0f;
    }

    /// <param name="text">Message shown</param>
    /// <param name="isAward">true for an award (award image and achievement sound), false for a plain notification</param>
    public void showWindow(string text, bool isAward)
    {
        // When silenced, neither text, image nor sound changes.
        if (GameManager.activeAirport.silenceAllNotifications)
        {
            return;
        }

        messageText.text = text;
        awardImage.SetActive(isAward);

        Sounds sounds = GameManager.activeAirport.GetComponent<Sounds>();
        if (isAward)
        {
            sounds.playAchievement();
        }
        else
        {
            sounds.playNotification();
        }

        // Cancels a show in progress so a new message gets the full 4 s. The fade-in starts from
        // the current alpha, so a visible window does not flash.
        StopAllCoroutines();
        StartCoroutine(ShowForAWhile());
    }

    IEnumerator ShowForAWhile()
    {
        // Alpha rises at 2 per second, so a full fade from 0 takes 0.5 s; the fade-out takes the
        // same.
        for (float f = canvasGroup.alpha; f < 1f; f += Time.deltaTime * 2f)
        {
            canvasGroup.alpha = f;
            yield return null;
        }
        canvasGroup.alpha = 1f;

        yield return new WaitForSeconds(4f);

        for (float f = 1f; f > 0f; f -= Time.deltaTime * 2f)
        {
            canvasGroup.alpha = f;
            yield return null;
        }
        canvasGroup.alpha = 0f;
    }
}
