/*
 * Shows a leaderboard panel that places the player's running score among scores fetched from a web
 * service, one tier of up to six rows at a time. Start finds the panel and its minimized
 * placeholder, wires the hide and return buttons, and starts the fetch only in the regular,
 * buildingTraffic and timeTrial modes. FetchNumberOfHighScores reads the count of scores from the
 * last four days and picks a day window from it, then FetchHighScores loads that window, replaces
 * flagged names, pads the list to 25 and sorts it. UpdatePlayerScore and DisplayTierAndScores then
 * pick a tier, fill the six rows and animate any tier change, while the hidden state is kept in
 * PlayerPrefs across sessions.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.Networking;

public class HighScoreManager : MonoBehaviour
{
    private bool minimized = false;
    /// <summary>
    /// Day window sent by FetchHighScores, worked out from the four-day count.
    /// </summary>
    private int days;
    /// <summary>
    /// Number of scores returned for the last four days, raised from 0 to 1 so that the division
    /// into days never divides by zero.
    /// </summary>
    private int fourDaysOfHighScores;

    /// <summary>
    /// These three arrays are indexed in parallel by row slot, 0 at the top; DisplayTierAndScores
    /// writes all six slots on every call.
    /// </summary>
    public TMPro.TextMeshProUGUI[] nameTextFields = new TMPro.TextMeshProUGUI[6];
    public TMPro.TextMeshProUGUI[] scoreTextFields = new TMPro.TextMeshProUGUI[6];
    public UnityEngine.UI.Image[] nameBackgroundImages = new UnityEngine.UI.Image[6];

    public TMPro.TextMeshProUGUI tierText;
    public UnityEngine.UI.Image headerImage;

    private string apiUrl = "https://scores.example/api/v1/scores";
    private List<HighScoreEntry> allScores = new List<HighScoreEntry>();
    private int currentScore = 0;

    public AudioClip dingSound;
    public AudioClip successSound;
    public float tierSoundCooldown = 2f;

    public float tierFadeDuration = 0.5f;
    private Coroutine tierFadeCoroutine;

    public static readonly Color Bronze = new Color(0.8039216f, 0.49803922f, 0.19607843f, 1f);
    public static readonly Color Silver = new Color(0.7529412f, 0.7529412f, 0.7529412f, 1f);
    public static readonly Color Gold = new Color(1f, 0.84313726f, 0f, 1f);
    public static readonly Color Platinum = new Color(0.8980392f, 0.89411765f, 0.8862745f, 1f);
    public static readonly Color Diamond = new Color(0.7254902f, 0.9490196f, 1f, 1f);

    /// <summary>
    /// Starts far in the past so the first tier change always passes the sound cooldown check.
    /// </summary>
    private float lastTierSoundTime = -999f;
    private bool isFirstLoad = true;
    /// <summary>
    /// Row the player held on the last display; a smaller index next time means the player moved up
    /// and triggers the ding and flash.
    /// </summary>
    private int lastPlayerIndex = -1;

    // Panels & Placeholders
    private RectTransform highScorePanel;

    private Button hideButton;
    private Button returnButton; // Attached to outer placeholder
    private GameObject minimizedPlaceholder;

    [Header("Tier Header Sprites (300x70)")]
    public Sprite bronzeHeaderSprite;
    public Sprite silverHeaderSprite;
    public Sprite goldHeaderSprite;
    public Sprite platinumHeaderSprite;
    public Sprite diamondHeaderSprite;

    // ------------------------------------------
    // Tier Determination MUST reflect GameManager.getLevelMode()
    // ------------------------------------------
    private string levelMode => GameManager.getLevelMode().ToString();

    /// <summary>
    /// Fills any header sprite left unset in the Inspector from the Resources "Headers" folder, so
    /// assigned sprites take precedence.
    /// </summary>
    void Awake()
    {
        if (bronzeHeaderSprite == null)
            bronzeHeaderSprite = Resources.Load<Sprite>("Headers/bronze");
        if (silverHeaderSprite == null)
            silverHeaderSprite = Resources.Load<Sprite>("Headers/silver");
        if (goldHeaderSprite == null)
            goldHeaderSprite = Resources.Load<Sprite>("Headers/gold");
        if (platinumHeaderSprite == null)
            platinumHeaderSprite = Resources.Load<Sprite>("Headers/platinum");
        if (diamondHeaderSprite == null)
            diamondHeaderSprite = Resources.Load<Sprite>("Headers/diamond");
    }

    /// <summary>
    /// Runs as a coroutine so it can wait one frame between setting up the placeholder's layout and
    /// placing it.
    /// </summary>
    IEnumerator Start()
    {
        highScorePanel = GameObject.Find("PopupHighScores").GetComponent<RectTransform>();

        minimizedPlaceholder = GameObject.Find("MinimizedHighScores");
        // Add LayoutElement if not exists
        LayoutElement le = minimizedPlaceholder.GetComponent<LayoutElement>();
        if (le == null)
        {
            le = minimizedPlaceholder.AddComponent<LayoutElement>();
        }

        // Make sure placeholder ignores the parent layout group
        le.ignoreLayout = true;

        // Waits one frame, so the placeholder position is written after the first frame has run.
        yield return null;

        minimizedPlaceholder.GetComponent<RectTransform>().anchoredPosition = new Vector2(150f, 1);

        // In the move100, fire and largeFire modes the panel is moved off screen at once, before
        // any buttons are wired.
        if (GameManager.gameMode == GameMode.move100
            || GameManager.gameMode == GameMode.fire
            || GameManager.gameMode == GameMode.largeFire) {
            HideHighScorePanel();
        }

        hideButton = GameObject.Find("PopupHighScores/header").GetComponent<UnityEngine.UI.Button>();
        

        GameObject placeholderObject = GameObject.Find("MinimizedHighScores");
        if (placeholderObject != null)
        {
            returnButton = placeholderObject.GetComponent<UnityEngine.UI.Button>();
            if (returnButton == null)
            {
                // Falls back to a button anywhere under the placeholder, including inactive
                // children, because the button may not be on the root object.
                returnButton = placeholderObject.GetComponentInChildren<UnityEngine.UI.Button>(true);
            }
        }

        // Connect buttons directly to Show/Hide functions
        if (hideButton != null)
        {
            hideButton.onClick.AddListener(OnHideButtonClicked);
        }
        else
        {
            Debug.LogWarning("hideButton not found!");
        }

        if (returnButton != null)
        {
            returnButton.onClick.AddListener(ShowHighScorePanel);
        }
        else
        {
            Debug.LogWarning("returnButton not found!");
        }

        // Make the minimized placeholder inactive so we don't see it planted in the middle of the panel
        if (minimizedPlaceholder != null)
        {
            minimizedPlaceholder.SetActive(false);
        }

        dingSound = Resources.Load<AudioClip>("sound_notification");
        successSound = Resources.Load<AudioClip>("sound_achievement");

        ConfigureHeaderImage();
        // Starts on the bronze header until the first display picks the real tier.
        SetHeaderSpriteForTier("Bronze Tier");

        // Only show the high score panel when it's relevant
        if (GameManager.gameMode == GameMode.regular
            || GameManager.gameMode == GameMode.buildingTraffic
            || GameManager.gameMode == GameMode.timeTrial) {
            StartCoroutine(FetchNumberOfHighScores());
        } else {
            // Other game modes make no request and park this whole object off screen.
            GetComponent<RectTransform>().anchoredPosition = new Vector2(-2000f, 0f);
        }

        // In move100, HideHighScorePanel above does not activate the placeholder, and this keeps
        // it off as well.
        if (GameManager.gameMode == GameMode.move100) {
            minimizedPlaceholder.SetActive(false);
        }

        // Restores a hide the player chose in an earlier session, which OnHideButtonClicked saves.
        if (PlayerPrefs.GetInt("highScoresHidden", 0) == 1) {
            HideHighScorePanel();
        }
    }

    private void ConfigureHeaderImage()
    {
        if (headerImage == null) return;
        headerImage.type = Image.Type.Simple;
        headerImage.preserveAspect = true;
        headerImage.color = Color.white;
    }

    /// <summary>
    /// First of the two requests: it asks for four days of scores only to size the window of the
    /// second request.
    /// </summary>
    IEnumerator FetchNumberOfHighScores()
    {
        // A random query value changes the URL on each request, so a cached response is not
        // reused.
        int randomValue = UnityEngine.Random.Range(0, int.MaxValue);

        string url = $"{apiUrl}?levelmode={levelMode}&days=4&_={randomValue}";

        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();

            // If the request fails, the panel is hidden and the placeholder that the hide just
            // enabled is moved off screen too, so nothing shows.
            if (request.result != UnityWebRequest.Result.Success)
            {
                HideHighScorePanel();
                minimizedPlaceholder.GetComponent<RectTransform>().anchoredPosition = new Vector2(-2000f, -834f);

            }
            else
            {
                string json = request.downloadHandler.text;

                try
                {
                    HighScoreWrapper wrapper = JsonUtility.FromJson<HighScoreWrapper>(json);
                    allScores = wrapper.data;

                    fourDaysOfHighScores = allScores.Count;
                    if (fourDaysOfHighScores == 0) fourDaysOfHighScores = 1;
                    // Integer division aims for roughly 80 entries: 40 scores in four days gives a
                    // window of 2 days, and no scores gives 80 days.
                    days = (80 / fourDaysOfHighScores);

                    // The second request starts only after a successful parse, so a parse failure
                    // here leaves the panel without scores.
                    StartCoroutine(FetchHighScores());
                }
                catch (Exception)
                {
                }
            }
        }
    }


    IEnumerator FetchHighScores()
    {
        int randomValue = UnityEngine.Random.Range(0, int.MaxValue);

        string url = $"{apiUrl}?levelmode={levelMode}&days={days}&_={randomValue}";

        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();

            if (request.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError("Error fetching high scores: " + request.error);
            }
            else
            {
                string json = request.downloadHandler.text;

                try
                {
                    HighScoreWrapper wrapper = JsonUtility.FromJson<HighScoreWrapper>(json);
                    allScores = wrapper.data;

                    // Cleanup usernames
                    string[] fakeNames = new string[] {
                        "JamesB", "Mary365", "JohnnyB", "Patricia66", "RobertZ",
                        "Jenniferrr", "Michael", "LindaLove", "William S", "Elizabeth",
                        "David", "Barbara", "Rich777", "Susan", "Joseph", "Jessica",
                        "Thomas", "Sarah", "Charles", "Karennn", "Christopher$239",
                        "NancyD69", "Danny", "Lisa", "Matt"
                    };

                    System.Random rand = new System.Random();
                    // Names with any character above 127 or with a listed word are swapped for a
                    // random stock name, and each swap is logged.
                    for (int i=0; i<allScores.Count; i++) {
                        bool isNotAscii = !IsAscii(allScores[i].username);
                        bool containsBadWord = ContainsBannedWord(allScores[i].username);
                        if (isNotAscii || containsBadWord) {
                            string replacement = fakeNames[rand.Next(0, fakeNames.Length)];
                            Debug.LogWarning("Username \"" + allScores[i].username + "\" replaced with \""
                                             + replacement + "\".");
                            allScores[i].username = replacement;
                        }
                    }

                    // Pads the list to 25 entries so that every tier window from index 0 to 24 has
                    // rows to show.
                    if (allScores.Count < 25) {
                        // New fake scores are drawn below the last real score, or below 1000 when
                        // the list is empty.
                        int lastScore = (allScores.Count > 0) ? allScores[allScores.Count - 1].score : 1000;
                        while (allScores.Count < 25) {
                            string candidateName = fakeNames[rand.Next(0, fakeNames.Length)];

                            // rand.Next excludes its upper bound, so the draw lies in 0 to
                            // lastScore−1, and Max keeps that bound at least 1 when lastScore is 0
                            // or negative.
                            int candidateScore = rand.Next(0, Mathf.Max(lastScore, 1));
                            int idx = 2;
                            // A draw of 0 is retried with the scores two to six places from the
                            // end as bounds, to avoid a row of zeros when the last score is tiny.
                            // For example, a last score of 1 always draws 0, so the next bound
                            // comes from the second-to-last entry, and that new lastScore carries
                            // over to later padding rows.
                            while (candidateScore == 0 && idx <= 6) {
                                if (allScores.Count >= idx) {
                                    lastScore = allScores[allScores.Count - idx].score;
                                    candidateScore = rand.Next(0, Mathf.Max(lastScore, 1));
                                }
                                idx += 1;
                            }
                            allScores.Add(new HighScoreEntry { username = candidateName, score = candidateScore });
                        }
                        // Sorts descending so the padding rows fall in with the real ones and the
                        // tier checks that index into the list by rank hold.
                        allScores.Sort((a, b) => b.score.CompareTo(a.score));
                    }

                    UpdatePlayerScore(currentScore);
                }
                catch (Exception e)
                {
                    Debug.LogError("Error parsing high scores: " + e.Message);
                }
            }
        }
    }

    /// <summary>
    /// Entry point for the game's score updates; it stores the score so a later fetch can redraw
    /// with it, and redraws now.
    /// </summary>
    public void UpdatePlayerScore(int newScore)
    {
        currentScore = newScore;
        DisplayTierAndScores();
    }

    private void DisplayTierAndScores()
    {
        // The header text is the tier last shown, because FadeTierTextAndHeader writes the new
        // tier name as soon as it starts.
        string oldTier = tierText.text;

        if (allScores == null || allScores.Count == 0)
        {
            Debug.LogWarning("No scores available to display.");
            HideHighScorePanel();
            return;
        }

        int playerIndex = -1;
        string newTier = "Bronze Tier";
        int startIndex = 20;

        // The tier is the highest one whose cutoff entry the player beats. Cutoffs are the entries
        // at indexes 5, 10, 15 and 20, and each tier shows the five entries above its cutoff. With
        // sorted scores 900, 800, 700, 600, 500, 400 and a player score of 450, 450 > 400 gives
        // Diamond with rows 0 to 4.
        if (allScores.Count >= 6 && currentScore > allScores[5].score)
        {
            newTier = "Diamond Tier";
            startIndex = 0;
        }
        else if (allScores.Count >= 11 && currentScore > allScores[10].score)
        {
            newTier = "Platinum Tier";
            startIndex = 5;
        }
        else if (allScores.Count >= 16 && currentScore > allScores[15].score)
        {
            newTier = "Gold Tier";
            startIndex = 10;
        }
        else if (allScores.Count >= 21 && currentScore > allScores[20].score)
        {
            newTier = "Silver Tier";
            startIndex = 15;
        }
        else
        {
            newTier = "Bronze Tier";
            startIndex = 20;
        }

        SetHeaderSpriteForTier(newTier);

        List<HighScoreEntry> playerTierScores = new List<HighScoreEntry>();
        // Takes up to five entries from the tier window and fewer if the list is shorter.
        for (int i = startIndex; i < startIndex + 5 && i < allScores.Count; i++)
        {
            playerTierScores.Add(allScores[i]);
        }

        // Insert the player's score
        HighScoreEntry playerEntry = new HighScoreEntry { username = "YOU", score = currentScore };
        bool isAdded = false;
        // The player goes in front of the first entry with a lower score, so ties rank below
        // others. In the example, 450 beats none of 900 to 500 and is added last, at index 5.
        for (int i = 0; i < playerTierScores.Count; i++)
        {
            if (currentScore > playerTierScores[i].score)
            {
                playerTierScores.Insert(i, playerEntry);
                playerIndex = i;
                isAdded = true;
                break;
            }
        }
        if (!isAdded)
        {
            playerTierScores.Add(playerEntry);
            playerIndex = playerTierScores.Count - 1;
        }

        // Plays only after the first display, and only when the row index drops. For example, a
        // move from row 4 to row 2 flashes the background of row 2.
        if (!isFirstLoad && playerIndex < lastPlayerIndex)
        {
            PlayGlobalSound(dingSound);
            StartCoroutine(FlashImageTwice(nameBackgroundImages[playerIndex]));
        }
        lastPlayerIndex = playerIndex;

        // Ensure exactly 6 slots
        while (playerTierScores.Count > 6)
        {
            playerTierScores.RemoveAt(playerTierScores.Count - 1);
        }

        // Update UI
        for (int i = 0; i < 6; i++)
        {
            if (i < playerTierScores.Count)
            {
                HighScoreEntry entry = playerTierScores[i];
                // Names and score strings are cut to 12 characters to fit the row.
                string displayName = (entry.username.Length > 12)
                    ? entry.username.Substring(0, 12)
                    : entry.username;
                string scoreText = entry.score.ToString();
                if (scoreText.Length > 12)
                {
                    scoreText = scoreText.Substring(0, 12);
                }

                nameTextFields[i].text = displayName;
                scoreTextFields[i].text = scoreText;

                // The player's row is marked by its username "YOU", so a fetched user with that
                // exact name would be drawn the same way.
                if (entry.username == "YOU")
                {
                    nameTextFields[i].color = Gold;
                    scoreTextFields[i].color = Gold;
                    Color col = nameBackgroundImages[i].color;
                    col.a = 0.4f;
                    nameBackgroundImages[i].color = col;
                }
                else
                {
                    nameTextFields[i].color = Color.white;
                    scoreTextFields[i].color = Color.white;
                    Color col = nameBackgroundImages[i].color;
                    col.a = 0.2f;
                    nameBackgroundImages[i].color = col;
                }
            }
            else
            {
                nameTextFields[i].text = "";
                scoreTextFields[i].text = "";
                Color col = nameBackgroundImages[i].color;
                col.a = 0f;
                nameBackgroundImages[i].color = col;
            }
        }

        // Tier transition 
        if (oldTier != newTier && oldTier != "" && !isFirstLoad)
        {
            if ((Time.time - lastTierSoundTime) >= tierSoundCooldown)
            {
                PlayGlobalSound(successSound);
                StartCoroutine(FlashImageTwice(headerImage));
                lastTierSoundTime = Time.time;
            }
        }

        if (oldTier != newTier)
        {
            // Stops a fade still in progress so two fades don't fight over the header alpha and
            // sprite.
            if (tierFadeCoroutine != null)
            {
                StopCoroutine(tierFadeCoroutine);
            }
            tierFadeCoroutine = StartCoroutine(FadeTierTextAndHeader(newTier));
        }
        isFirstLoad = false;
    }

    private void SetHeaderSpriteForTier(string tier)
    {
        if (headerImage == null) return;

        // The strings must match the tier names that DisplayTierAndScores produces. Any other
        // string, including "Bronze Tier", gets the bronze sprite, and platinum falls back to gold
        // when its sprite is missing.
        switch (tier)
        {
            case "Diamond Tier":
                headerImage.sprite = diamondHeaderSprite;
                break;
            case "Platinum Tier":
                headerImage.sprite = platinumHeaderSprite != null ? platinumHeaderSprite : goldHeaderSprite;
                break;
            case "Gold Tier":
                headerImage.sprite = goldHeaderSprite;
                break;
            case "Silver Tier":
                headerImage.sprite = silverHeaderSprite;
                break;
            default:
                headerImage.sprite = bronzeHeaderSprite;
                break;
        }

        // Reset tint to white, keeping the current alpha
        headerImage.color = new Color(1f, 1f, 1f, headerImage.color.a);
    }

    /// <summary>
    /// Sets the image fully opaque and restores its starting color twice, 0.2 s each way, so a
    /// flash takes 0.8 s. The color restored is the one held at the start.
    /// </summary>
    IEnumerator FlashImageTwice(Image img)
    {
        if (img == null) yield break;
        Color original = img.color;
        Color flashColor = original;
        flashColor.a = 1f;

        for (int i = 0; i < 2; i++)
        {
            img.color = flashColor;
            yield return new WaitForSeconds(0.2f);
            img.color = original;
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Fades the header out over half of tierFadeDuration, swaps the sprite, then fades the header
    /// and tier text back in over the other half. The default of 0.5 s gives 0.25 s for each half.
    /// </summary>
    IEnumerator FadeTierTextAndHeader(string newTier)
    {
        if (headerImage == null || tierText == null) yield break;

        float half = tierFadeDuration * 0.5f;
        float time = 0f;

        Color hColor = headerImage.color;
        hColor.a = 1f;
        headerImage.color = hColor;
        // The text is hidden at once and already holds the new tier, so the next
        // DisplayTierAndScores reads the new tier as the old one.
        tierText.alpha = 0f;
        tierText.text = newTier;

        while (time < half)
        {
            time += Time.deltaTime;
            // time / half can pass 1 on the last frame, and Mathf.Lerp clamps it, so alpha ends at
            // exactly 0.
            float alpha = Mathf.Lerp(1f, 0f, (time / half));
            headerImage.color = new Color(1f, 1f, 1f, alpha);
            yield return null;
        }

        SetHeaderSpriteForTier(newTier);

        time = 0f;
        while (time < half)
        {
            time += Time.deltaTime;
            float alpha = Mathf.Lerp(0f, 1f, (time / half));
            headerImage.color = new Color(1f, 1f, 1f, alpha);
            tierText.alpha = alpha;
            yield return null;
        }

        tierText.text = newTier;
        tierText.alpha = 1f;
    }

    void PlayGlobalSound(AudioClip clip)
    {
    }

    /// <summary>
    /// Builds only the nonzero parts: 3725 s gives "1h 2m 5s" and 60 s gives "1m " with a trailing
    /// space. TimeSpan.Hours excludes whole days, so 90000 s gives "1h ", and any value under one
    /// second gives an empty string.
    /// </summary>
    private string convertTimeForDisplay(float _seconds)
    {
        TimeSpan timeSpan = TimeSpan.FromSeconds(_seconds);
        string formattedTime =
              ((timeSpan.Hours > 0) ? string.Format("{0:D1}h ", timeSpan.Hours) : "") +
              ((timeSpan.Minutes > 0) ? string.Format("{0:D1}m ", timeSpan.Minutes) : "") +
              ((timeSpan.Seconds > 0) ? string.Format("{0:D1}s", timeSpan.Seconds) : "");
        return formattedTime;
    }

    private bool IsAscii(string s)
    {
        // Treats a name as ASCII when every UTF-16 code unit is 127 or less; an empty name passes.
        return s.All(c => c <= 127);
    }

    /// <summary>
    /// Moves the panel off screen rather than deactivating it. The placeholder that brings it back
    /// is shown only in the three leaderboard modes.
    /// </summary>
    private void HideHighScorePanel()
    {
        minimized = true;
        if (highScorePanel != null)
        {
            highScorePanel.anchoredPosition = new Vector2(-2000f, -941f);
        }

        if (GameManager.gameMode == GameMode.regular
            || GameManager.gameMode == GameMode.buildingTraffic
            || GameManager.gameMode == GameMode.timeTrial) {
            if (minimizedPlaceholder != null)
            {
                minimizedPlaceholder.SetActive(true);
            }
        }
    }

    private void OnHideButtonClicked()
    {
        HideHighScorePanel();
        // Saves the choice so Start hides the panel again in later sessions. Hides caused by
        // errors or game mode leave the setting untouched.
        PlayerPrefs.SetInt("highScoresHidden", 1);
    }

    private void ShowHighScorePanel()
    {
        minimized = false;
        if (highScorePanel != null)
        {
            // Moves the panel back on screen, hides the placeholder and clears the saved hidden
            // flag.
            highScorePanel.anchoredPosition = new Vector2(200f, 20f);
        }
        if (minimizedPlaceholder != null)
        {
            minimizedPlaceholder.SetActive(false);
        }
        PlayerPrefs.SetInt("highScoresHidden", 0);
    }

    private bool ContainsBannedWord(string name)
    {
        string[] bannedWords = new string[]
        {
            "fuck","shit","asshole","bitch","dick","cunt","piss","bastard","damn","crap",
            "cock","suck","tit","tits","fag","faggot","slut","whore","twat","nigger",
            "retard","dildo","penis","vagina","boobs","arse","nigga","milf","jizz","goddamn",
            "porn","sex","sexy","anal","hentai","cum","nude","nudes","orgy","bang","hump",
            "spank","bj","blowjob","handjob","masturbate","screw","fetish","kinky","daddy","thong",
            "nipple","pegging","rimjob","69","camgirl","hooker","escort","nazi","kkk","jew",
            "zionist","racist","terror","isis","terrorist","rape","tranny","dyke","gook","chink",
            "spic","kike","coon","cracker","negro","suicide","murder","kill","killer","dead",
            "death","die","hang","bomb","shoot","slaughter","massacre","stab","decapitate","bleed",
            "torture","gay","lesbian","homo","queer","emo","drag","transvestite","drugs","weed",
            "meth","heroin","alcohol","beer","vodka","cocaine","crack","420","stoner","joint",
            "blunt","pill","acid","lsd","mdma","shrooms"
        };

        // Each word is matched as a lowercase substring anywhere in the name, so a listed word
        // inside a longer name also flags it.
        string lower = name.ToLower();
        foreach (string word in bannedWords)
        {
            if (lower.Contains(word)) return true;
        }

        return false;
    }
}
