/*
 * Counts nested block requests: SetBlock(true) activates this object and adds one, and
 * SetBlock(false) subtracts one and deactivates it at zero or below.
 */
using UnityEngine;

public class _TouchBlockLayer : MonoBehaviour
{
    public static _TouchBlockLayer Instance { get; set; }

    private int _blockCount;
    private GameObject _gameObject;

    void Awake()
    {
        Instance = this;
        _gameObject = gameObject;
        _gameObject.SetActive(false);
    }

    public void SetBlock(bool enable)
    {
        if (enable)
        {
            _gameObject.SetActive(true);
            _blockCount++;
        }
        else
        {
            _blockCount--;
            if (_blockCount <= 0)
            {
                _gameObject.SetActive(false);
            }

            // An unmatched SetBlock(false) resets the count to 0 before throwing, so later pairs
            // still balance.
            if (_blockCount < 0)
            {
                _blockCount = 0;
                throw new System.Exception("TouchBlockLayer _blockCount should not < 0, _blockCount = " + _blockCount);
            }
        }
    }

    void OnDestroy()
    {
        Instance = null;
    }
}
