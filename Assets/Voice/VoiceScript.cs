/*
 * Holds a set of audio clips on a Unity component so that they can be assigned in the Inspector
 * and read from this component. The class plays nothing itself, and its Start method does nothing.
 * Each field is public, so Unity serializes it and keeps the assigned clip with the scene or
 * prefab.
 */
using UnityEngine;

public class VoiceScript : MonoBehaviour
{
    public AudioClip cockpit;
    /// <summary>
    /// Clips zero through ten are separate fields rather than an array, so code that picks a clip
    /// by number must map each number to its field itself.
    /// </summary>
    public AudioClip zero;
    public AudioClip one;
    public AudioClip two;
    public AudioClip three;
    public AudioClip four;
    public AudioClip five;
    public AudioClip six;
    public AudioClip seven;
    public AudioClip eight;
    public AudioClip nine;
    public AudioClip ten;
    public AudioClip november;
    public AudioClip yankee;
    public AudioClip starburst;
    public AudioClip slamjet;
    public AudioClip bluestar;
    public AudioClip budget;
    public AudioClip bigjet;
    public AudioClip transamerica;
    public AudioClip pacific;
    public AudioClip atlantic;
    public AudioClip prairie;
    public AudioClip futurejet;
    public AudioClip buzz;
    public AudioClip steamerflight;
    public AudioClip steelflight;
    public AudioClip ironflight;
    public AudioClip copperflight;
    public AudioClip starvoyager;
    public AudioClip cougar;
    public AudioClip viper;
    public AudioClip voodoo;
    public AudioClip nightmare;
    public AudioClip bam;
    public AudioClip fireflight;
    public AudioClip request_taxi;
    public AudioClip taxiing_to;
    public AudioClip will;
    /// <summary>
    /// The leading underscore is needed because is is a C# keyword and cannot be used as a field
    /// name.
    /// </summary>
    public AudioClip _is;
    public AudioClip hold_short;
    public AudioClip line_up;
    public AudioClip right_turn;
    public AudioClip left_turn;
    public AudioClip cleared_for_takeoff;
    public AudioClip cleared_immediate_takeoff;
    public AudioClip cleared_to_land;
    public AudioClip speed_up;
    public AudioClip slow_down;
    public AudioClip going_around;
    public AudioClip hold_overhead;
    public AudioClip will_land;
    public AudioClip cross;
    public AudioClip runway;
    public AudioClip left;
    public AudioClip right;
    public AudioClip center;
    public AudioClip ready_for_departure;
    /// <summary>
    /// A field left unassigned in the Inspector stays null, so code that reads any clip here should
    /// expect that.
    /// </summary>
    public AudioClip engine_failure;
    public AudioClip hydraulic_failure;
    public AudioClip losing_control;
    public AudioClip birdstrike;
    public AudioClip medical_emergency;
    public AudioClip engine_fire;
    public AudioClip fire_on_board;
    public AudioClip returning_to_land;
    public AudioClip terrorist_hijack;
    public AudioClip roger;
    public AudioClip expedite_off;
    public AudioClip abort_takeoff;
    public AudioClip thank_you;
    public AudioClip on_the_pushback;

    // Use this for initialization
    void Start()
    {
    }
}
