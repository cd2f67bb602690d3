/*
 * Drives the scene objects for one ground block: the block itself, a frame copy (_fr), an eats
 * copy and a meteorite under a shared meteorite root. The constructor loads the three prefabs by
 * names built from blockType. The Get methods find an existing object by a name derived from the
 * block's name, or instantiate one, so repeated calls reuse the same instance. Locked hides the
 * block and shows the meteorite. Unlockable removes the meteorite and wires a click on the frame.
 * PlayBlockUnlock swaps frame and eats in, fades the block back in and calls onFinish. Unlocked
 * shows the block and destroys the meteorite and frame.
 */
using DG.Tweening;
using UnityEngine;

public class _BlockUnlockItem
{
    public _BlockUnlockItem(Transform t, Transform meteoriteRoot, string blockType)
    {
        _block = t.gameObject;
        _meteRoot = meteoriteRoot;
        // Holds the prefab at first; PlayBlockUnlock replaces it with the scene instance.
        _blockFr = JDResources.Load<GameObject>(string.Format("Ground_{0}_fr", blockType));
        _blockEats = JDResources.Load<GameObject>(string.Format("Ground_{0}_eats", blockType));
        _meteorite = JDResources.Load<GameObject>(string.Format("PFB_Meteorite_{0}", blockType));
    }

    void WalkSetAnimator(Transform root, bool enable)
    {
        // Visits descendants only, recursing depth-first; the root's own Animator is not touched.
        foreach (Transform child in root)
        {
            var animator = child.GetComponent<Animator>();
            if (animator != null)
            {
                animator.enabled = enable;
            }
            WalkSetAnimator(child, enable);
        }
    }

    public GameObject GetBlockFr()
    {
        string name = _block.name + "_fr";
        Transform t = _block.transform.parent.FindChild(name);
        GameObject go;
        if (t == null)
        {
            go = Object.Instantiate(_blockFr);
            go.name = name;
            go.transform.SetParent(_block.transform.parent);
            go.transform.localPosition = _block.transform.localPosition;
            go.transform.localRotation = _block.transform.localRotation;
            // A new frame starts with its animators off and stays still until PlayBlockUnlock
            // turns them on.
            WalkSetAnimator(go.transform, false);
        }
        else
        {
            go = t.gameObject;
        }
        return go;
    }

    GameObject GetBlockEats()
    {
        string name = _block.name + "_eats";
        Transform t = _block.transform.parent.FindChild(name);
        GameObject go;
        if (t == null)
        {
            go = Object.Instantiate(_blockEats);
            go.name = name;
            go.transform.SetParent(_block.transform.parent);
            // Offset by 0.002 on each axis so it does not sit exactly at the block's position.
            go.transform.localPosition = _block.transform.localPosition + new Vector3(0.002f, 0.002f, 0.002f);
            go.transform.localRotation = _block.transform.localRotation;
        }
        else
        {
            go = t.gameObject;
        }
        return go;
    }
    
    GameObject GetBlockMeteorite(bool createIfNot)
    {
        string name = _block.name + "_mete";
        Transform t = _meteRoot.FindChild(name);
        GameObject go;
        if (t == null)
        {
            // With createIfNot false, a missing meteorite returns null; the removal paths use this
            // so they never create one just to destroy it.
            if (createIfNot)
            {
                go = Object.Instantiate(_meteorite);
                go.name = name;
                go.transform.SetParent(_meteRoot);    
            }
            else
            {
                return null;
            }
        }
        else
        {
            go = t.gameObject;
        }
        return go;
    }

    public JDTimeLine PlayBlockUnlock(System.Action onFinish = null)
    {
        _block.SetActive(false);
        // Puts the hidden block's meshes in Fade mode at alpha 0, so when the Time 2.4 entry
        // reactivates it, DoBlockFade can raise alpha from 0 to 1 over 1.
        WalkAddScript(_block.transform);

        _blockFr = GetBlockFr();
        _blockFr.SetActive(true);
        WalkSetAnimator(_blockFr.transform, true);

        _blockEats = GetBlockEats();
        _blockEats.SetActive(true);

        // A timeline left from an earlier run is cleared and reused; the last entry sets the field
        // to null so the next call builds a new one.
        if (_timeLine != null)
        {
            _timeLine.Clear();
        }
        else
        {
            _timeLine = new JDTimeLine();
        }
        _timeLine.Add(new JDTimeLineArg()
        {
            Time = 2.4f,
            Callback = () =>
            {
                Object.Destroy(_blockFr);
                _block.SetActive(true);
                DoBlockFade(0, 1, 1);
            }
        });
        // Runs after the 2.4 entry: it clears _unlockable, removes the eats copy, then calls
        // onFinish.
        _timeLine.Add(new JDTimeLineArg()
        {
            Time = 3.5f,
            Callback = () =>
            {
                _unlockable = false;
                Object.Destroy(_blockEats);
                if (onFinish != null)
                {
                    onFinish();
                }
                _timeLine = null;
            }
        });
        _timeLine.Start();
        return _timeLine;
    }

    void WalkAddScript(Transform root)
    {
        foreach (Transform child in root)
        {
            MeshRenderer meshRenderer = child.GetComponent<MeshRenderer>();
            if (meshRenderer != null)
            {
                ModelAlpha item = child.GetComponent<ModelAlpha>();
                if (item == null)
                {
                    // ModelAlpha is added only once per mesh child; later calls reuse it.
                    item = child.gameObject.AddComponent<ModelAlpha>();
                }
                item.SwitchRenderingMode(ModelAlpha.RenderingMode.Fade);
                item.SetAlpha(0);
            }
            WalkAddScript(child);
        }
    }

    void WaldDoFade(Transform root, float startAlpha, float endAlpha, float duration)
    {
        foreach (Transform child in root)
        {
            MeshRenderer meshRenderer = child.GetComponent<MeshRenderer>();
            if (meshRenderer != null)
            {
                // Each material with _Color is set to startAlpha and then tweened to endAlpha
                // through DOTween; materials without that property are skipped.
                foreach (Material m in meshRenderer.materials)
                {
                    if (m.HasProperty("_Color"))
                    {
                        Color c = m.color;
                        m.color = new Color(c.r, c.g, c.b, startAlpha);
                        m.DOFade(endAlpha, duration);   
                    }
                }
            }
            WaldDoFade(child, startAlpha, endAlpha, duration);
        }
    }

    void DoBlockFade(float startAlpha, float endAlpha, float duration)
    {
        WaldDoFade(_block.transform, startAlpha, endAlpha, duration);
    }

    public void SetBlockLocked()
    {
        _block.SetActive(false);
        // Creates the meteorite if missing, so a locked block always shows one.
        GetBlockMeteorite(true).SetActive(true);
    }

    public void SetBlockUnlocked()
    {
        _unlockable = false;
        _block.SetActive(true);

        GameObject meteorite = GetBlockMeteorite(false);
        if (meteorite != null)
        {
            Object.Destroy(meteorite);
        }

        // The frame is looked up directly rather than through GetBlockFr, which would instantiate
        // one; its effect is removed before the frame is destroyed.
        Transform fr = _block.transform.parent.FindChild(_block.name + "_fr");
        if (fr != null)
        {
            RemoveClickabelEffect();
            Object.Destroy(fr.gameObject);
        }
    }

    public void SetBlockUnlockable(System.Action callback, Vector3 pos)
    {
        _unlockable = true;
        _block.SetActive(false);
        
        GameObject meteorite = GetBlockMeteorite(false);
        if (meteorite != null)
        {
            Object.Destroy(meteorite);
        }
        
        //缓存很重要4
        var _blockFr = GetBlockFr();
        // The frame's first child must carry the collider that receives clicks.
        var goCollider = _blockFr.transform.GetChild(0).gameObject;

        _ModelClickable script = goCollider.GetComponent<_ModelClickable>();
        if (script == null)
        {
            script = goCollider.AddComponent<_ModelClickable>();
        }
        // Each call replaces OnClick. The handler clears listeners first so that a second click
        // does nothing, then removes the effect and runs the callback.
        script.OnClick = (() =>
        {
            script.RemoveAllListener();
            RemoveClickabelEffect();
            if (callback != null)
            {
                callback();
            }
        });
        ShowClickabelEffect(pos);
    }

    public void ShowClickabelEffect(Vector3 pos)
    {
        // Effect 1009 is looked up on the frame first, so repeated calls don't stack effects;
        // GetBlockFr creates the frame if it is missing.
        var effect = EffectManager.FindEffect<EffectBlockFrameClickable>(GetBlockFr().transform, 1009);
        if (effect == null)
        {
            effect = new EffectBlockFrameClickable(GetBlockFr().transform, pos, 1009);
        }
    }

    public void RemoveClickabelEffect()
    {
        var effect = EffectManager.FindEffect<EffectBlockFrameClickable>(GetBlockFr().transform, 1009);
        if (effect != null)
        {
            effect.DestoryEffect();
        }
    }
    
    public bool IsUnlockable()
    {
        return _unlockable;
    }

    private GameObject _block;
    private GameObject _blockFr;
    private GameObject _blockEats;
    private Transform _meteRoot;
    private GameObject _meteorite;
    JDTimeLine _timeLine;
    private bool _unlockable = false;
}
