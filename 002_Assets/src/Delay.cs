/*
 * Hides its first child at Start and activates it once summed frame time reaches delayTime, after
 * which Update does nothing.
 */
using UnityEngine;

public class Delay : MonoBehaviour {

    public float delayTime = 1;

    private float _time;

    private GameObject _obj;

    bool finish;


    // Use this for initialization
	void Start () {

        _obj = transform.GetChild(0).gameObject;

        _obj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

        if(finish)
        {
            return;
        }

        // Checked before this frame's time is added, so activation comes one frame after the
        // threshold is passed.
        if(_time >= delayTime)
        {
            _obj.SetActive(true);
            finish = true;
        }
        _time += Time.deltaTime;

	}
}
