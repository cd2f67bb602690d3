/*
 * Destroys its GameObject once ShipDestroyDelay seconds of frame time have accumulated in Update.
 */
using UnityEngine;

public class ShipDie : MonoBehaviour
{
    private float _time;
    public float ShipDestroyDelay = 1;

	void Update()
	{
        if (_time >= ShipDestroyDelay)
        {
            Destroy(gameObject);
        }
        _time += Time.deltaTime;
	}
}
