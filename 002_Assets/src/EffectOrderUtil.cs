/*
 * Puts child renderers one sorting order above the canvas EffectExtension finds, and sets render
 * queue 3000 on meshes matching MeshType unless it is Null; this runs at Start and again one frame
 * after each enable.
 */
using System.Collections;
using UnityEngine;

public class EffectOrderUtil : MonoBehaviour
{
    public MeshTypeFliter MeshType;
    private Canvas ca;

    // Use this for initialization
    void Start()
    {
        ca = EffectExtension.SeekCanvas(gameObject);
        OnCanvas();
    }

    void OnEnable()
    {
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        yield return null;
        ca = EffectExtension.SeekCanvas(gameObject);
        OnCanvas();
    }

    void OnCanvas()
    {
        if (ca != null)
        {
            EffectExtension.SetSortingOrderToChildren(gameObject, ca.sortingOrder + 1);
        }
        if (MeshType != MeshTypeFliter.Null)
        {
            EffectExtension.SetRenderQueueToChildren(gameObject, 3000, MeshType);
        }
    }
}
