/*
 * A plain class that adds drag callbacks to the EventTrigger of a given Transform and turns
 * horizontal drag movement into a rotation amount published through the static OnTouchRotate
 * delegate.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class TouchRotate
{
    private EventTrigger _eventTrigger;
    private float _lastX;
    /// <summary>
    /// Static, so every instance publishes to the same set of listeners.
    /// </summary>
    public static Action<float> OnTouchRotate;
    private Transform transform;

    /// <summary>
    /// t must carry an EventTrigger; the three entries are appended to its existing triggers, so
    /// each instance built on the same Transform adds another set of callbacks.
    /// </summary>
    public TouchRotate(Transform t)
    {
        transform = t;
        _eventTrigger = transform.GetComponent<EventTrigger>();
        var component = _eventTrigger;
        EventTrigger.Entry _dragEntry = new EventTrigger.Entry();
        _dragEntry.eventID = EventTriggerType.Drag;
        _dragEntry.callback.AddListener((data) => { OnDrag((PointerEventData)data); });
        component.triggers.Add(_dragEntry);

        var _beginDragEntry = new EventTrigger.Entry();
        _beginDragEntry.eventID = EventTriggerType.BeginDrag;
        _beginDragEntry.callback.AddListener(data => { OnBeginDrag((PointerEventData)data); });
        component.triggers.Add(_beginDragEntry);

        var _endDragEntry = new EventTrigger.Entry();
        _endDragEntry.eventID = EventTriggerType.EndDrag;
        _endDragEntry.callback.AddListener(data => { OnEndDrag((PointerEventData)data); });
        component.triggers.Add(_endDragEntry);
    }

    public void OnDrag(PointerEventData eventData)
    {
        // -1 is the marker set by OnBeginDrag: the first drag event only records the pointer x so
        // no jump comes from an old position.
        if (_lastX == -1)
        {
            _lastX = eventData.position.x;
            return;
        }

        var _deltaX = eventData.position.x - _lastX;
        if (OnTouchRotate != null)
        {
            // A drag 40 pixels to the right gives deltaX 40 and publishes -10.
            OnTouchRotate(-_deltaX / 4);
        }
        _lastX = eventData.position.x;
    }

    void OnDestroy()
    {
        OnTouchRotate = null;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        _lastX = -1;
    }

    public void OnEndDrag(PointerEventData eventData)
    {

    }
}
