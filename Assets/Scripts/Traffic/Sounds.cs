/*
 * Plays one-shot sound effects and builds spoken radio transmissions out of short voice clips.
 * transmissionQueue picks one of six voice components and turns a callsign, reply and runway into
 * clips on a pending list. pendingToActive moves pending clips to the active list only while the
 * frequency is idle, and startVoiceList and continueVoiceList then play the active clips one after
 * another through Invoke until the list empties. finishedTransmission frees the frequency and
 * pulls in anything queued meanwhile, so batches wait their turn instead of overlapping. The
 * shared state is the two lists, frequencyActive, voiceFile and volume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sounds : MonoBehaviour
{
    /// <summary>
    /// Clips queued by callsign, reply and runway; they wait here while a transmission is still
    /// playing.
    /// </summary>
    public List<AudioClip> pendingVoiceList = new List<AudioClip>();

    /// <summary>
    /// Clips of the transmission now playing; the clip at index 0 is the one most recently started.
    /// </summary>
    public List<AudioClip> activeVoiceList = new List<AudioClip>();
    /// <summary>
    /// Set false when a batch starts playing and true when its last clip ends.
    /// </summary>
    public bool activeVoiceListEmpty = true;

    public VoiceScript voiceFile;
    private AudioSource soundEffectAudioSource;
    private AudioSource voiceAudioSource;
    private AudioSource cockpitSoundAudioSource;

    public AudioClip sound_jetstart;
    public AudioClip sound_tweet;
    public AudioClip sound_notification;
    public AudioClip sound_achievement;
    public AudioClip sound_success;
    public AudioClip sound_failure;
    public AudioClip explosion;
    public AudioClip touchdown;
    public AudioClip reverser;
    public AudioClip gap;
    /// <summary>
    /// Added to each clip's length when the next clip is scheduled, so consecutive clips start 0.15
    /// s before the previous one ends.
    /// </summary>
    private float gapAdjust = -0.15f;

    public float volume = 1f;
    public float pitch = 1f;

    public int songNumberForRepeat;

    /// <summary>
    /// True from transmit until the last clip of a batch ends; new clips wait in the pending list
    /// meanwhile.
    /// </summary>
    public bool frequencyActive;
    public bool crashSoundOn;


    public bool songTimerActive;

    void Awake()
    {
        // Takes the sources by their position among this object's AudioSource components, so the
        // object needs at least four and their order matters. Index 0 is not used here.
        AudioSource[] audioSources = GetComponents<AudioSource>();
        soundEffectAudioSource = audioSources[1];
        voiceAudioSource = audioSources[2];
        cockpitSoundAudioSource = audioSources[3];
    }
    void Start()
    {
        // Replaces whatever clip was assigned in the Inspector with one loaded from a Resources
        // folder; Resources.Load returns null if no such asset exists.
        sound_jetstart = Resources.Load<AudioClip>("EngineStartCool");
    }

    public void preloadExplosion()
    {
        // Plays the explosion clip at 1% volume, which is almost inaudible.
        soundEffectAudioSource.PlayOneShot(explosion, 0.01f);
    }
    public void playExplosion()
    {
        soundEffectAudioSource.PlayOneShot(explosion, 1.5f);
    }
    public void playTouchdown()
    {
        soundEffectAudioSource.PlayOneShot(touchdown, 0.1f);
    }
    public void playReverser()
    {
        soundEffectAudioSource.PlayOneShot(reverser, 1f);
    }
    public void playSuccess()
    {
        soundEffectAudioSource.PlayOneShot(sound_success, 1.3f);
    }
    public void playFailure()
    {
        soundEffectAudioSource.PlayOneShot(sound_failure, 1.5f);
    }
    public void playNotification()
    {
        soundEffectAudioSource.PlayOneShot(sound_notification, 0.4f);
    }
    public void playAchievement()
    {
        soundEffectAudioSource.PlayOneShot(sound_achievement, 0.3f);
    }
    public void playTweet()
    {
        soundEffectAudioSource.PlayOneShot(sound_tweet, 0.4f);
    }

    public void playJetStartup()
    {
        StartCoroutine(PlaySoundWithDelays());
    }

    /// <summary>
    /// Plays the start-up clip twice: 2 s after the call, then again 10 s after that, 12 s in
    /// total. Deactivating this object stops the coroutine before the second play.
    /// </summary>
    IEnumerator PlaySoundWithDelays()
    {
        yield return new WaitForSeconds(2f);
        soundEffectAudioSource.PlayOneShot(sound_jetstart, 0.7f);
        yield return new WaitForSeconds(10f);
        soundEffectAudioSource.PlayOneShot(sound_jetstart, 0.7f);
    }

    // All transmissions build the List of AudioClips.
    // If there is more than one audio clip in the list it plays until the list is emptied
    // If transmitters are called and the frequency is active the new audio clips wait in the pending list
    // When the active list becomes empty at the end of the routine it checks for new audio clips and starts again 

    public void transmissionQueue(int voice, string csign, string rep, string rwy, string optionalReply = "")
    {
        // Voice 1 to 6 picks the matching component, volume and pitch. Any other number changes
        // none of them, so the clips come from whichever voice was picked last. The component must
        // be on this same object.
        if (voice == 1)
        {
            voiceFile = this.transform.GetComponent<Voice1>();
            volume = 0.7f;
            // Pitch is set on the shared voice source at once, even if an earlier transmission is
            // still playing from it.
            voiceAudioSource.pitch = 1.03f;
            Debug.Log("alex");
        }
        else if (voice == 2)
        {
            voiceFile = this.transform.GetComponent<Voice2>();
            volume = 0.6f;
            voiceAudioSource.pitch = 1f;
            Debug.Log("blake");
        }
        else if (voice == 3)
        {
            voiceFile = this.transform.GetComponent<Voice3>();
            volume = 0.9f;
            voiceAudioSource.pitch = 1f;
            Debug.Log("casey");
        }
        else if (voice == 4)
        {
            voiceFile = this.transform.GetComponent<Voice4>();
            volume = 0.6f;
            voiceAudioSource.pitch = 1f;
            Debug.Log("drew");
        }
        else if (voice == 5)
        {
            voiceFile = this.transform.GetComponent<Voice5>();
            volume = 0.5f;
            voiceAudioSource.pitch = 1f;
            Debug.Log("emery");
        }
        else if (voice == 6)
        { 
            voiceFile = this.transform.GetComponent<Voice6>();
            volume = 0.9f;
            voiceAudioSource.pitch = 1f;
            Debug.Log("finley");
        }
        // Parts are queued in the fixed order callsign, reply, runway, optional reply; an empty
        // string skips that part.
        if (csign != "")
        {
            callsign(csign);
        }
        if (rep != "")
        {
            reply(rep);
        }
        if (rwy != "")
        {
            runway(rwy);
        }
        if (optionalReply != "")
        {
            reply(optionalReply);
        }
        // Starts playback now if the frequency is idle; otherwise the new clips stay pending until
        // the current transmission ends.
        pendingToActive();
    }

    public void pendingToActive()
    {
        // While a transmission is playing this does nothing; finishedTransmission calls it again
        // once the frequency is free.
        if (frequencyActive == false)
        {
            if (pendingVoiceList.Count != 0)
            {
                // Appends every pending clip in order, so several transmissions that built up
                // meanwhile play back as one batch.
                for (int i = 0; i < pendingVoiceList.Count; i++)
                {
                    activeVoiceList.Add(pendingVoiceList[i]);
                }
                pendingVoiceList.Clear();
                transmit();
            }
        }
    }

    public void transmit()
    {
        frequencyActive = true;
        startVoiceList();
    }
    /// <summary>
    /// Needs at least one clip in activeVoiceList; pendingToActive calls transmit only after moving
    /// a non-empty list.
    /// </summary>
    void startVoiceList()
    {
        activeVoiceListEmpty = false;
        voiceAudioSource.PlayOneShot(activeVoiceList[0], volume);
        // For a 0.8 s clip, the next step is scheduled after 0.65 s.
        float waitForNextClip = activeVoiceList[0].length + gapAdjust;
        Invoke("continueVoiceList", waitForNextClip);
        // The cockpit background plays only when the voice volume setting is at least 0.2, and it
        // uses the cockpit clip of the voice picked last.
        if (GameManager.voicesVol >= 0.2f)
        {
            cockpitSoundAudioSource.PlayOneShot(voiceFile.cockpit, 0.3f);
            cockpitSoundAudioSource.loop = true;
        }
    }

    /// <summary>
    /// Runs once per clip: removes the clip that was just started, then either plays the next one
    /// or ends the transmission.
    /// </summary>
    void continueVoiceList()
    {
        if (activeVoiceList.Count > 0)
        {
            activeVoiceList.RemoveAt(0);
        }
        if (activeVoiceList.Count == 0)
        {
            // Cuts the cockpit background once the last clip's time is up.
            cockpitSoundAudioSource.Stop();

            activeVoiceListEmpty = true;
            // May start the next batch at once if clips were queued while this one played.
            finishedTransmission();
            // wait for new transmission to be added to voiceList
        }
        else
        {
            // Later clips are played without a volume argument, so at full scale rather than at
            // the volume picked in transmissionQueue.
            voiceAudioSource.PlayOneShot(activeVoiceList[0]);
            float waitForNextClip = activeVoiceList[0].length + gapAdjust;
            Invoke("continueVoiceList", waitForNextClip);
        }
    }

    public void finishedTransmission()
    {
        frequencyActive = false;
        pendingToActive();
    }

    // Add callsign to pending transmitter list
    public void callsign(string csign)
    {
        // Prefixes - this sets transmitters with the callsigns that start with 'BGT' to <big_jet> etc etc
        string prefixCode = csign.Substring(0, 3); 
        // The first three characters pick the airline clip, and an unknown prefix falls back to
        // the roger clip. csign must be at least six characters long, or Substring or the digit
        // loop throws.
        switch (prefixCode)
        {
            case "BGT":
                pendingVoiceList.Add(voiceFile.bigjet);                          // Big Jet       Callsign "BGT347" 
                break;
            case "STB":
                pendingVoiceList.Add(voiceFile.starburst);                      // Starburst
                break;
            case "SLJ":
                pendingVoiceList.Add(voiceFile.slamjet);                         // Slamjet
                break;
            case "BLS":
                pendingVoiceList.Add(voiceFile.bluestar);                       // Bluestar
                break;
            case "BJT":
                pendingVoiceList.Add(voiceFile.budget);                          // Budget airlines
                break;
            case "FTJ":
                pendingVoiceList.Add(voiceFile.futurejet);                       // Futurejet
                break;
            case "BZZ":
                pendingVoiceList.Add(voiceFile.buzz);                            // Buzz
                break;
            case "STL":
                pendingVoiceList.Add(voiceFile.steelflight);                    // Steel flight
                break;
            case "NTM":
                pendingVoiceList.Add(voiceFile.nightmare);                       // Nightmare
                break;
            case "STM":
                pendingVoiceList.Add(voiceFile.steamerflight);                    // Steamer flight
                break;
            case "INF":
                pendingVoiceList.Add(voiceFile.ironflight);                      // Iron flight 
                break;
            case "CPR":
                pendingVoiceList.Add(voiceFile.copperflight);                    // Copper flight
                break;
            case "FIF":
                pendingVoiceList.Add(voiceFile.fireflight);                      // Fire Flight
                break;
            default:
                pendingVoiceList.Add(voiceFile.roger);
                break;
        }
        // Characters at positions 3 to 5 are spoken one digit at a time, and anything after them
        // is ignored; a non-digit adds no clip. For "FTJ902" the list gets futurejet, nine, zero,
        // two.
        for (int i = 3; i < 6; i++)                                                                    // Flight Numbers  
        {
            switch (csign[i])
            {
                case '0':
                    pendingVoiceList.Add(voiceFile.zero);
                    break;
                case '1':
                    pendingVoiceList.Add(voiceFile.one);
                    break;
                case '2':
                    pendingVoiceList.Add(voiceFile.two);
                    break;
                case '3':
                    pendingVoiceList.Add(voiceFile.three);
                    break;
                case '4':
                    pendingVoiceList.Add(voiceFile.four);
                    break;
                case '5':
                    pendingVoiceList.Add(voiceFile.five);
                    break;
                case '6':
                    pendingVoiceList.Add(voiceFile.six);
                    break;
                case '7':
                    pendingVoiceList.Add(voiceFile.seven);
                    break;
                case '8':
                    pendingVoiceList.Add(voiceFile.eight);
                    break;
                case '9':
                    pendingVoiceList.Add(voiceFile.nine);
                    break;
            }
        }
    }

    // Add reply to pending transmission list
    public void reply(string rep)
    {
        // Maps a reply key to one clip; an unknown key adds nothing, so the transmission goes out
        // without a reply.
        switch (rep)
        {
            case "request_taxi":
                pendingVoiceList.Add(voiceFile.request_taxi);
                break;
            case "taxiing_to":
                pendingVoiceList.Add(voiceFile.taxiing_to);
                break;
            case "will":
                pendingVoiceList.Add(voiceFile.will);
                break;
            case "is":
                pendingVoiceList.Add(voiceFile._is);
                break;
            case "hold_short":
                pendingVoiceList.Add(voiceFile.hold_short);
                break;
            case "line_up":
                pendingVoiceList.Add(voiceFile.line_up);
                break;
            case "right_turn":
                pendingVoiceList.Add(voiceFile.right_turn);
                break;
            case "left_turn":
                pendingVoiceList.Add(voiceFile.left_turn);
                break;
            case "cleared_for_takeoff":
                pendingVoiceList.Add(voiceFile.cleared_for_takeoff);
                break;
            case "cleared_immediate_takeoff":
                pendingVoiceList.Add(voiceFile.cleared_immediate_takeoff);
                break;
            case "cleared_to_land":
                pendingVoiceList.Add(voiceFile.cleared_to_land);
                break;
            case "speed_up":
                pendingVoiceList.Add(voiceFile.speed_up);
                break;
            case "slow_down":
                pendingVoiceList.Add(voiceFile.slow_down);
                break;
            case "going_around":
                pendingVoiceList.Add(voiceFile.going_around);
                break;
            case "hold_overhead":
                pendingVoiceList.Add(voiceFile.hold_overhead);
                break;
            case "will_land":
                pendingVoiceList.Add(voiceFile.will_land);
                break;
            case "cross":
                pendingVoiceList.Add(voiceFile.cross);
                break;
            case "ready_for_departure":
                pendingVoiceList.Add(voiceFile.ready_for_departure);
                break;
            case "engine_failure":
                pendingVoiceList.Add(voiceFile.engine_failure);
                break;
            case "hydraulic_failure":
                pendingVoiceList.Add(voiceFile.hydraulic_failure);
                break;
            case "losing_control":
                pendingVoiceList.Add(voiceFile.losing_control);
                break;
            case "birdstrike":
                pendingVoiceList.Add(voiceFile.birdstrike);
                break;
            case "medical_emergency":
                pendingVoiceList.Add(voiceFile.medical_emergency);
                break;
            case "engine_fire":
                pendingVoiceList.Add(voiceFile.engine_fire);
                break;
            case "fire_on_board":
                pendingVoiceList.Add(voiceFile.fire_on_board);
                break;
            case "returning_to_land":
                pendingVoiceList.Add(voiceFile.returning_to_land);
                break;
            case "terrorist_hijack":
                pendingVoiceList.Add(voiceFile.terrorist_hijack);
                break;
            case "roger":
                pendingVoiceList.Add(voiceFile.roger);
                break;
            case "expedite_off":
                pendingVoiceList.Add(voiceFile.expedite_off);
                break;
            case "abort_takeoff":
                pendingVoiceList.Add(voiceFile.abort_takeoff);
                break;
            case "thank_you":
                pendingVoiceList.Add(voiceFile.thank_you);
                break;
            case "on_the_pushback":
                pendingVoiceList.Add(voiceFile.on_the_pushback);
                break;
            default:
                break;
        }
    }

    // Add runway to pending transmission list
    public void runway(string rwy)
    {
        // Every occurrence of "RUNWAY " is removed and the rest is read character by character, so
        // "RUNWAY 27L" and "27L" both give runway, two, seven, left.
        string rwayNo = rwy.Replace("RUNWAY ", "");
        // The word runway is always queued first, even when no digit follows.
        pendingVoiceList.Add(voiceFile.runway);

        // Digits and the letters R, L and C each add one clip; any other character, such as a
        // space, is skipped.
        for (int i = 0; i < rwayNo.Length; i++)
        {
            switch (rwayNo[i])
            {
                case '0':
                    pendingVoiceList.Add(voiceFile.zero);
                    break;
                case '1':
                    pendingVoiceList.Add(voiceFile.one);
                    break;
                case '2':
                    pendingVoiceList.Add(voiceFile.two);
                    break;
                case '3':
                    pendingVoiceList.Add(voiceFile.three);
                    break;
                case '4':
                    pendingVoiceList.Add(voiceFile.four);
                    break;
                case '5':
                    pendingVoiceList.Add(voiceFile.five);
                    break;
                case '6':
                    pendingVoiceList.Add(voiceFile.six);
                    break;
                case '7':
                    pendingVoiceList.Add(voiceFile.seven);
                    break;
                case '8':
                    pendingVoiceList.Add(voiceFile.eight);
                    break;
                case '9':
                    pendingVoiceList.Add(voiceFile.nine);
                    break;
                case 'R':
                    pendingVoiceList.Add(voiceFile.right);
                    break;
                case 'L':
                    pendingVoiceList.Add(voiceFile.left);
                    break;
                case 'C':
                    pendingVoiceList.Add(voiceFile.center);
                    break;
            }
        }
    }
}
