/*
 * Spins a model about its local up axis by one degree every frame until the user touches it, then
 * rotates it by horizontal drag through callbacks that Start registers on a serialized
 * EventTrigger. Pressing or starting a drag pauses the automatic spin; ending a drag resumes it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchRotateModel : MonoBehaviour 
{
    [SerializeField]
    private GameObject _model;
    [SerializeField]
    private EventTrigger _eventTrigger;
    private float _lastX;
    private bool _isTouch;

    void Start()
    {
        var _dragEntry = new EventTrigger.Entry();
        _dragEntry.eventID = EventTriggerType.Drag;
        _dragEntry.callback.AddListener((data) => { OnDrag((PointerEventData)data); });
        _eventTrigger.triggers.Add(_dragEntry);

        var _beginDragEntry = new EventTrigger.Entry();
        _beginDragEntry.eventID = EventTriggerType.BeginDrag;
        _beginDragEntry.callback.AddListener(data => { OnBeginDrag((PointerEventData)data); });
        _eventTrigger.triggers.Add(_beginDragEntry);

        var _endDragEntry = new EventTrigger.Entry();
        _endDragEntry.eventID = EventTriggerType.EndDrag;
        _endDragEntry.callback.AddListener(data => { OnEndDrag((PointerEventData)data); });
        _eventTrigger.triggers.Add(_endDragEntry);

        var _clickEntry = new EventTrigger.Entry();
        _clickEntry.eventID = EventTriggerType.PointerDown;
        _clickEntry.callback.AddListener(data => { OnPointerDown((PointerEventData)data); });
        _eventTrigger.triggers.Add(_clickEntry);
    }

    void Update()
    {
        // _isTouch is set by OnPointerDown and OnBeginDrag and cleared only by OnEndDrag.
        if (_isTouch)
        {
            return;
        }
        _model.transform.Rotate(Vector3.up, -1.0f);
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Marker from the press or drag start: the first drag event just stores x, so the model
        // does not jump by the distance from an old position.
        if (_lastX == -1)
        {
            _lastX = eventData.position.x;
            return;
        }

        var _deltaX = eventData.position.x - _lastX;
        // A drag 20 pixels to the left gives deltaX -20 and turns the model by +5 degrees.
        _model.transform.Rotate(Vector3.up, -_deltaX / 4);
        _lastX = eventData.position.x;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        _lastX = -1;
        _isTouch = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _lastX = -1;
        _isTouch = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _lastX = -1;
        _isTouch = false;
    }
}
