/*
 * Turns the start of a horizontal drag into left or right callbacks. It hooks BeginDrag on an
 * EventTrigger, adding one if the object has none, and checks the first pointer delta.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchDrag : MonoBehaviour
{
    public Action callbackRight;

    public Action callbackLeft;

    private void Start()
    {
        var trigger = GetComponent<EventTrigger>();
        if (trigger == null) {
            trigger = gameObject.AddComponent<EventTrigger>();
        }
        EventTrigger.Entry en = new EventTrigger.Entry();
        en.eventID = EventTriggerType.BeginDrag;//事件
        en.callback.AddListener(data => {
            OnBeginDrag((PointerEventData)data);
        });
        trigger.triggers.Add(en);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // A delta below -3 (pointer moving left) fires callbackRight, and one above 3 fires
        // callbackLeft. Anything in between fires nothing.
        if (eventData.delta.x < -3)
        {
            if (callbackRight != null)
            {
                callbackRight();
            }
        }
        else if (eventData.delta.x > 3)
        {
            if (callbackLeft != null)
            {
                callbackLeft();
            }
        }
    }
}
