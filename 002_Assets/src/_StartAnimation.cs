/*
 * On its first frame, destroys itself and spawns nextView if one is assigned.
 */
using UnityEngine;

public class _StartAnimation : MonoBehaviour
{
    public GameObject nextView;
	// Use this for initialization
	void Start ()
    {

	}

    void Update()
    {
        Destroy(gameObject);
        if (nextView != null)
            Instantiate(nextView);
    }
}
