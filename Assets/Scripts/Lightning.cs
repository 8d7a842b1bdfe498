/*
 * Flashes this object as lightning while it is raining: it starts hidden, the first check comes
 * after 10–29 seconds, and each strike shows two 0.07-second flashes 0.2 seconds apart.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Lightning : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
        Invoke("LightningOn", Random.Range(10, 30));
    }

    void LightningOn()
    {
        // The integer Range excludes 30, so the next strike is scheduled 20–39 seconds later.
        int tempo = Random.Range(10, 30) + 10;
        if (GameManager.weather == Weather.rain)
        {
            gameObject.SetActive(true);
            Invoke("LightningOff", 0.07f);
            Invoke("SecondFlash", 0.2f);

            Invoke("LightningOn", tempo);
        }
    }

    void SecondFlash()
    {
        gameObject.SetActive(true);
        Invoke("LightningOff", 0.07f);
    }

    void LightningOff()
    {
        gameObject.SetActive(false);
    }
}
