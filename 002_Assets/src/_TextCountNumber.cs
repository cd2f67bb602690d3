/*
 * Shows a counter that ramps toward a running total. Reset sets the start value and AddNum raises
 * the total. Update then climbs linearly over one second and snaps to the total.
 */
using UnityEngine;
using UnityEngine.UI;

public class _TextCountNumber : MonoBehaviour
{
    private Text _text;
    int numCount;
    int totalNum;
    int lastNumCount;
    float lastAddNumTime;

    public void Reset(int _defaultNum)
    {
        // Starts at the given value.
        numCount = _defaultNum;
        totalNum = numCount;
        lastNumCount = numCount;
        _text.text = numCount.ToString();
        lastAddNumTime = Time.time;
    }

    public void AddNum(int numAdd)
    {
        totalNum += numAdd;
        lastAddNumTime = Time.time;
        lastNumCount = numCount;
    }

    void Awake()
    {
        _text = gameObject.GetComponent<Text>();
    }

    void Update()
    {
        int finalNum;
        if (Time.time - lastAddNumTime > 1)
        {
            numCount = totalNum;
            finalNum = numCount;
        }
        else
        {
            // Example: shown value 10, AddNum(50), then 0.4 s later it shows 10 + 50*0.4 = 30.
            finalNum = numCount +
            (int)((totalNum - lastNumCount) * (Time.time - lastAddNumTime));
        }
        _text.text = finalNum.ToString();
    }
}
