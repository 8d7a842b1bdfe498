/*
 * For debugging: on each left mouse press, logs the name of every UI object under the pointer. The
 * names come in the event system's raycast order.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class UIRaycastDebugger : MonoBehaviour
{
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            PointerEventData eventData = new PointerEventData(EventSystem.current);
            eventData.position = Input.mousePosition;

            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventData, results);

            foreach (RaycastResult result in results)
            {
                Debug.Log("UI hit: " + result.gameObject.name);
            }
        }
    }
}
