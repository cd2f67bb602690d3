/*
 * Extension helpers for GameObject that push one rendering setting (layer, sorting order or
 * material render queue) onto an object and everything beneath it, and that find the nearest
 * enclosing Canvas. Each setter collects components with GetComponentsInChildren(true), so the
 * root itself and inactive children are included.
 */
using UnityEngine;
using UnityEngine.UI;

public static class EffectExtension
{
    public static void SetLayerToChildren(this GameObject obj, int layer)
    {
        Transform[] _trans = obj.GetComponentsInChildren<Transform>(true);
        foreach (Transform _t in _trans)
        {
            _t.gameObject.layer = layer;
        }
    }

    public static void SetSortingOrderToChildren(this GameObject obj, int order)
    {
        Renderer[] _renders = obj.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer render in _renders)
        {
            render.sortingOrder = order;
        }
    }

    /// <summary>
    /// flit chooses which renderer kinds change: MeshRenderer only by default, SkinnedMeshRenderer
    /// only, or both with All.
    /// </summary>
    public static void SetRenderQueueToChildren(this GameObject obj, int queue, MeshTypeFliter flit = MeshTypeFliter.MeshRenderer)
    {
        if (flit == MeshTypeFliter.MeshRenderer || flit == MeshTypeFliter.All)
        {
            MeshRenderer[] _meshRenders = obj.GetComponentsInChildren<MeshRenderer>(true);

            foreach (MeshRenderer render in _meshRenders)
            {
                // Reading Renderer.materials gives this renderer its own material instances, so
                // shared material assets keep their queue.
                for (int i = 0; i < render.materials.Length; i++)
                {
                    render.materials[i].renderQueue = queue;
                }
            }
        }

        if (flit == MeshTypeFliter.SkinnedMeshRenderer || flit == MeshTypeFliter.All)
        {
            SkinnedMeshRenderer[] _skinnedRenders = obj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer render in _skinnedRenders)
            {
                for (int i = 0; i < render.materials.Length; i++)
                {
                    render.materials[i].renderQueue = queue;
                }
            }
        }
    }

    public static Canvas SeekCanvas(this GameObject obj)
    {
        // The search starts at the parent, so a Canvas on obj itself is skipped; the nearest
        // ancestor Canvas is returned, or null when none exists up to the root.
        Transform _current = obj.transform.parent;
        Canvas _canvas = null;
        while (_current != null && _canvas == null)
        {
            _canvas = _current.GetComponent<Canvas>();
            _current = _current.parent;
        }

        return _canvas;
    }
}
