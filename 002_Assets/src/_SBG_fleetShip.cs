/*
 * Moves the first child ship from this object's origin along pend minus pstart, keeping it turned
 * along that direction. It reaches the end after the given time and keeps going past it
 * afterwards.
 */
using UnityEngine;

public class _SBG_fleetShip : MonoBehaviour
{
    private GameObject _ship;
    private float _startTs;
    private float _endTs;
    private Vector3 pstart;
    private Vector3 pend;

    void Awake()
    {
        _ship = transform.GetChild(0).gameObject;
    }

    public void SetPath(Vector3 _pend, Vector3 _pstart, float _time)
    {
        pend = _pend;
        pstart = _pstart;
        _startTs = Time.time;
        _endTs = Time.time + _time;

    }

    void Update()
    {
        float nowTs = Time.time;
        _ship.transform.LookAt(transform.position + pend - pstart);
        _ship.transform.localPosition = (pend - pstart) * ((nowTs - _startTs) / (_endTs - _startTs));
    }
}
