/*
 * Four UI toggles set the emergency rate, none to insanity as 0 to 3, in
 * GameManager.emergencyRate, which Emergency.newFlight reads on each flight. Start subscribes the
 * listeners first and then sets the toggles from the current rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmergencyRateSelector : MonoBehaviour
{
    public Toggle toggleNone;
    public Toggle toggleFew;
    public Toggle toggleFrequent;
    public Toggle toggleInsanity;

    private void Start()
    {
        // Subscribe to toggle state changes
        toggleNone.onValueChanged.AddListener((bool isOn) => { if (isOn) SetEmergencyRate(0); });
        // Only the toggle turning on acts, so a toggle switching off never overwrites the rate.
        toggleFew.onValueChanged.AddListener((bool isOn) => { if (isOn) SetEmergencyRate(1); });
        toggleFrequent.onValueChanged.AddListener((bool isOn) => { if (isOn) SetEmergencyRate(2); });
        toggleInsanity.onValueChanged.AddListener((bool isOn) => { if (isOn) SetEmergencyRate(3); });

        // Initialize toggles based on the current emergency rate
        InitializeToggles(GameManager.emergencyRate);
    }

    private void SetEmergencyRate(int rate)
    {
        GameManager.emergencyRate = rate;
        Debug.Log("New! Emergency rate set to: " + rate);
    }

    private void InitializeToggles(int rate)
    {
        // Changing isOn fires the listeners above, which write back the same rate; a rate outside
        // 0 to 3 leaves every toggle off.
        toggleNone.isOn = (rate == 0);
        toggleFew.isOn = (rate == 1);
        toggleFrequent.isOn = (rate == 2);
        toggleInsanity.isOn = (rate == 3);
    }
}
