/*
 * Applies a sorting order once at Start, either to a Canvas on this object or to every Renderer
 * beneath it, inactive ones included.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDepth : MonoBehaviour
{
    public bool isUI = false;
    public int order = 8;

    void Start()
    {
        if (isUI)
        {
            Canvas _canvas = GetComponent<Canvas>();
            if (_canvas == null)
            {
                // A GraphicRaycaster is added with the new Canvas so UI under it keeps receiving
                // pointer events.
                _canvas = gameObject.AddComponent<Canvas>();
                gameObject.AddComponent<GraphicRaycaster>();
            }

            // overrideSorting lets this nested Canvas use its own sortingOrder instead of its
            // parent's.
            _canvas.overrideSorting = true;
            _canvas.sortingOrder = order;
        }
        else
        {
            Renderer[] _rends = GetComponentsInChildren<Renderer>(true);
            foreach (var _rend in _rends)
            {
                _rend.sortingOrder = order;
            }
        }
    }
}
