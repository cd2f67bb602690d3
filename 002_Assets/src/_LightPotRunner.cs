/*
 * Moves an object over and over along a straight segment in the local x-z plane at a fixed speed,
 * looping to the start once it passes the end. RunBabyRun sets the path relative to its start and
 * turns the object along it. Each frame, SetPos advances the object and CheckEnd wraps it.
 */
using UnityEngine;

public class _LightPotRunner : MonoBehaviour
{
    [SerializeField]
    private float _speed = 2;
    private float _frameDis;
    private Vector2 _startPos;
    private Vector2 _endPos;
    private Vector3 _localPos = Vector3.zero;
    private Vector2 _pos = Vector2.zero;
    private Vector2 _direct = Vector2.zero;
    private float deltaLen;

    private void Update()
    {
        SetPos();
        CheckEnd();
    }

    void CheckEnd()
    {
        // Passing the end on either axis counts as finished. The overshoot is carried into the
        // next step, so the loop keeps its pace.
        if (Mathf.Abs(_pos.x - _startPos.x) > Mathf.Abs(_startPos.x - _endPos.x)
            || Mathf.Abs(_pos.y - _startPos.y) > Mathf.Abs(_startPos.y - _endPos.y))
        {
            deltaLen = Vector2.Distance(_pos, _endPos);
            ResetToStartPos();
        }
    }

    void SetPos()
    {
        _frameDis = _speed * Time.deltaTime + deltaLen;
        deltaLen = 0;
        _pos = _pos + _frameDis * _direct;
        _localPos.x = _pos.x;
        _localPos.z = _pos.y;
        transform.localPosition = _localPos;
    }

    void ResetToStartPos()
    {
        _pos = _startPos;
        _localPos = _startPos;
        SetPos();
    }

    public void RunBabyRun(Vector2 startPos, Vector2 endPos, float dLen)
    {
        var targetPoint = new Vector3(endPos.x, 0, endPos.y);
        var firstPoint = new Vector3(startPos.x, 0, startPos.y);
        transform.LookAt(transform.position + targetPoint - firstPoint);
        _startPos = Vector2.zero;
        _endPos = endPos - startPos;
        _direct = endPos - startPos;
        // dLen is added to the first step, so the runner begins that far along the path.
        deltaLen = dLen;
        _direct.Normalize();
        ResetToStartPos();
    }
}
