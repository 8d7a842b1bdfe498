/*
 * Shows a keyboard-shortcuts popup on desktop players and editors, finding its objects by scene
 * name at startup. Start wires the shortcut button to toggle the popup and the close button to
 * hide it, and Escape also hides it while open. Opening and closing keep the shared
 * GameManager.aPanelIsOpen flag in step, so the popup won't open over another panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyboardShortcutsPopup : MonoBehaviour
{
    GameObject popupWindow;

    Button shortcutButton;

    Button closeButton;

    /// <summary>
    /// Mirrors the popup's active state; Update and TogglePopup read this instead of querying the
    /// object.
    /// </summary>
    bool isPopupVisible = false;

    void Start()
    {
        popupWindow = GameObject.Find("KeyboardPopup");

        GameObject shortcutButtonObj = GameObject.Find("KeyboardButton");

        GameObject closeButtonObj = GameObject.Find("KeyboardCloseButton");

        // If any of the three objects is missing, nothing is wired and the popup keeps its scene
        // state.
        if (popupWindow == null || shortcutButtonObj == null || closeButtonObj == null)
        {
            return;
        }

        shortcutButton = shortcutButtonObj.GetComponent<Button>();
        closeButton = closeButtonObj.GetComponent<Button>();

        // On other platforms the button and popup are hidden and no listeners are added.
        if (!IsDesktopPlatform())
        {
            shortcutButton.gameObject.SetActive(false);
            popupWindow.gameObject.SetActive(false);
            return;
        }

        shortcutButton.onClick.AddListener(TogglePopup);
        closeButton.onClick.AddListener(HidePopup);

        // Assicuriamo che inizialmente sia nascosto
        popupWindow.SetActive(false);
    }

    void Update()
    {
        if (!isPopupVisible) return;

        // Chiudi con Escape
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            HidePopup();
        }
    }

    void TogglePopup()
    {
        // Opening is refused while another panel holds the shared flag, but closing always goes
        // through.
        if (!isPopupVisible && GameManager.aPanelIsOpen)
        {
            return;
        }

        isPopupVisible = !isPopupVisible;
        popupWindow.SetActive(isPopupVisible);
        GameManager.aPanelIsOpen = isPopupVisible;
    }

    void HidePopup()
    {
        GameManager.aPanelIsOpen = false;
        isPopupVisible = false;
        popupWindow.SetActive(false);
    }

    bool IsDesktopPlatform()
    {
        return Application.platform == RuntimePlatform.WindowsPlayer ||
               Application.platform == RuntimePlatform.LinuxPlayer ||
               Application.platform == RuntimePlatform.OSXPlayer ||
               Application.platform == RuntimePlatform.WindowsEditor ||
               Application.platform == RuntimePlatform.OSXEditor;
    }

    /// <summary>
    /// Raycasts all UI under the mouse and returns true if any hit is target or one of its
    /// descendants, or false when nothing matches.
    /// </summary>
    bool IsPointerOverUIElement(GameObject target)
    {
        UnityEngine.EventSystems.PointerEventData eventData = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventData.position = Input.mousePosition;

        var results = new System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventData, results);

        foreach (var result in results)
        {
            if (result.gameObject == target || result.gameObject.transform.IsChildOf(target.transform))
            {
                return true;
            }
        }

        return false;
    }
}
