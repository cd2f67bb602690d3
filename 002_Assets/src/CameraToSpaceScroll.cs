/*
 * Passes the camera's ground-plane movement to a space-scroll component. Each frame it takes the
 * change in local x and z since the last frame, rotates that change by the camera's yaw, and hands
 * it to ScrollSpace.
 */
using UnityEngine;

public class CameraToSpaceScroll : MonoBehaviour
{
    [SerializeField] private _SpaceScroll mySpaceScroll;

    private Vector3 lastPosition;
    private Transform _transform;

    private float dx, dy;
    private float fdx, fdy;

    private bool _canUpdate;

    private void Awake()
    {
        _transform = transform;
        // Unity's object-to-bool test is false when no scroll target is assigned, which makes
        // Update do nothing. It is checked only once, here.
        _canUpdate = mySpaceScroll;
        lastPosition = _transform.localPosition;
    }

    private void Update()
    {
        if (_canUpdate)
        {
            dx = _transform.localPosition.x - lastPosition.x;
            dy = _transform.localPosition.z - lastPosition.z;

            float yaw = _transform.localRotation.eulerAngles.y * Mathf.Deg2Rad;
            fdx = dx * Mathf.Cos(yaw) - dy * Mathf.Sin(yaw);
            fdy = dx * Mathf.Sin(yaw) + dy * Mathf.Cos(yaw);

            mySpaceScroll.ScrollSpace(fdx, fdy);

            lastPosition = _transform.localPosition;
        }
    }

}
