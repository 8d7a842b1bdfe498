/*
 * Makes the Image ignore clicks where alpha is below 0.1. ToggleAlpha switches its opacity between
 * 1 and 0.15 and then refreshes the runway buttons on the Canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnableAlphaHitTest : MonoBehaviour
{
    private Image img;

    void Start()
    {
        img = GetComponent<Image>();
        img.alphaHitTestMinimumThreshold = 0.1f;
    }

    private bool isTransparent = false;

    public void ToggleAlpha()
    {
        float newAlpha = isTransparent ? 1f : 0.15f;
        Color color = img.color;
        color.a = newAlpha;
        img.color = color;

        isTransparent = !isTransparent;

        // This needs an object named Canvas that carries UIControl_ChooseTrafficPattern.
        GameObject.Find("Canvas").GetComponent<UIControl_ChooseTrafficPattern>().updateRunwayButtons();
    }
}
