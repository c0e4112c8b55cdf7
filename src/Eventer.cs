/*
 * Extends EventTrigger so it can register EventSystem trigger entries for any component, and
 * forwards Unity's mouse and collision messages to assignable callbacks. Mouse callbacks are
 * skipped while the pointer is over UI. OnMouseDown does the UI raycast and keeps the result in a
 * static flag, which drag and mouse-up then reuse without raycasting again. The raycast objects
 * are built on the first check and shared by every instance.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;


public class Eventer : EventTrigger
{
    public UnityAction<Vector3> onMouseDown;
    public UnityAction<Vector3> onMouseDrag;
    public UnityAction<Vector3> onMouseUp;
    public UnityAction<Vector3> onMouseClick;

    public UnityAction<Collision> onCollisionEnter;
    public UnityAction<Collision> onCollisionExit;
    public UnityAction<Collision> onCollisionStay;

    static List<RaycastResult> list;
    static PointerEventData eventData = null;
    static GraphicRaycaster graphicRaycaster;

    public static void add(Component component, EventTriggerType triggerType, UnityAction<BaseEventData> action)
    {
        // Reuses an existing Eventer, so repeated calls append to one triggers list.
        Eventer eventer = component.GetComponent<Eventer>();
        if (eventer == null) eventer = component.gameObject.AddComponent<Eventer>();

        var entryCallback = new EventTrigger.TriggerEvent();
        entryCallback.AddListener(action);

        var entry = new EventTrigger.Entry
        {
            callback = entryCallback,
            eventID = triggerType
        };

        // No duplicate check: adding the same action twice makes it run twice per event.
        eventer.triggers.Add(entry);
    }

    public static void remove(Component component)
    {
        Eventer eventer = component.GetComponent<Eventer>();
        if (eventer == null) return;
        // Clears entries of every trigger type; the component and its mouse and collision
        // callbacks stay.
        eventer.triggers.Clear();
    }

    void OnMouseDown()
    {
        if (!isOnUI() && onMouseDown != null) onMouseDown(Input.mousePosition);
    }

    void OnMouseDrag()
    {
        if (onMouseDrag != null && !flagOnUI) onMouseDrag(Input.mousePosition);
    }

    void OnMouseUp()
    {
        if (onMouseUp != null && !flagOnUI) onMouseUp(Input.mousePosition);
        // Click fires on every mouse-up right after onMouseUp, with no check that the pointer is
        // still over the object.
        if (onMouseClick != null && !flagOnUI) onMouseClick(Input.mousePosition);
    }
    
    private void OnCollisionEnter(Collision collision)
    {
        if (onCollisionEnter != null) onCollisionEnter(collision);
    }

    private void OnCollisionExit(Collision collision)
    {
        if (onCollisionExit != null) onCollisionExit(collision);
    }

    private void OnCollisionStay(Collision collision)
    {
        if (onCollisionStay != null) onCollisionStay(collision);
    }

    /// <summary>
    /// Written only by isOnUI and shared by all instances, so drag and up see the result of the
    /// last mouse-down check.
    /// </summary>
    static bool flagOnUI;

    private static bool isOnUI()
    {
        // Built once; needs scene objects named EventSystem and Canvas, and only that one Canvas's
        // raycaster is tested.
        if (eventData == null)
        {
            list = new List<RaycastResult>();
            eventData = new PointerEventData(GameObject.Find("EventSystem").GetComponent<EventSystem>());
            graphicRaycaster = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
        }

        eventData.pressPosition = Input.mousePosition;
        eventData.position = Input.mousePosition;

        list.Clear();

        graphicRaycaster.Raycast(eventData, list);

        // Stores the result in flagOnUI and returns it in one step.
        return flagOnUI = (list.Count > 0);
    }
}
