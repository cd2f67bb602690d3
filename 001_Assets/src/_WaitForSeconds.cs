/*
 * A coroutine wait that adds Time.deltaTime on each MoveNext and keeps yielding until the total
 * reaches the requested seconds; Current stays null.
 */
using System.Collections;

public class _WaitForSeconds : IEnumerator
{
    private float destTime;
    private float waitTime;

    public _WaitForSeconds(float seconds)
    {
        destTime = seconds;
        waitTime = 0;
    }

    public bool MoveNext()
    {
        waitTime += UnityEngine.Time.deltaTime;
        return waitTime < destTime;
    }

    public void Reset()
    {
        waitTime = 0;
    }

    public object Current { get; private set; }
}
