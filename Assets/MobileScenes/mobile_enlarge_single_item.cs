using UnityEngine;
using UnityEngine.UI;
using TMPro;


// attach this script to an individual element that should be enlarged for mobile devices


public class mobile_enlarge_single_item : MonoBehaviour
{
    void Start()
    {
        if (GameManager.forMobile == true)
        {
            setMobilePositions();
        }
    } // Start

    /// <summary>
    /// Unlike Start, this does not check forMobile. The scale is replaced with 1.4 on every axis
    /// rather than multiplied, so repeated calls give the same result.
    /// </summary>
    public void setMobilePositions()
    {
        RectTransform t = GetComponent<RectTransform>();

        t.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    } // setMobilePositions

} // mobile_enlarge_single_item
