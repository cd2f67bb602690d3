/*
 * Turns the object each late update toward where its last movement would carry it next, and keeps
 * its facing while it stays still.
 */
using UnityEngine;

public class AlwaysLookAtNextPosition : MonoBehaviour
{
    private Vector3 _lastPosition;

    private Transform _transform;

    private void OnEnable()
    {
        _lastPosition = transform.position;
    }

    private void Awake()
    {
        _transform = transform;
    }

    public void LateUpdate()
    {
        Vector3 pos = _transform.position;
        if (_lastPosition == pos)
            return;
        // From (0,0,0) to (1,0,0) it looks at (2,0,0).
        _transform.LookAt(pos + pos - _lastPosition);
        _lastPosition = pos;
    }

    public void Reset()
    {
        if (_transform)
            _lastPosition = _transform.position;
    }
}
