/*
 * Abstract base for a scene built around a root Transform, with virtual lifecycle hooks and
 * helpers that look up children under that root. Subclasses supply Name, OnCreate and OnStart,
 * while the root, Scene and State are assigned from outside through public setters. Every lookup
 * and SetVisible checks the root first, so they throw until transform is set.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public abstract class GameScene
{
    public enum SceneState
    {
        Unloaded,
        Loaded,
        Created,
        Started,
        FirstShowed
    }

    public Transform transform { get; set; }
    public SceneState State { get; set; }

    public virtual void OnShow()
    {
    }

    public virtual void OnFirstShow()
    {
    }

    public virtual void OnHide()
    {
    }

    public Scene Scene { get; set; }

    public abstract void OnStart();
    public abstract void OnCreate();
    public abstract string Name { get; }

    private void CheckRootNull()
    {
        if (transform == null)
            throw new Exception("the scene root is null!");
    }

    protected GameObject Find(string path)
    {
        CheckRootNull();
        var child = transform.Find(path);
        // A missing child throws with the full path, e.g. root "Battle" and path "UI/Btn" reports
        // /Battle/UI/Btn.
        if (child == null)
            throw new Exception(string.Format("can't find the GameObject: /{0}/{1}", transform.name, path));
        return child.gameObject;
    }

    protected T Find<T>(string path) where T : UnityEngine.Object
    {
        CheckRootNull();
        return transform.Find<T>(path, true);
    }

    protected Button FindButton(string path)
    {
        CheckRootNull();
        return transform.FindButton(path, true);
    }

    public virtual void SetVisible(bool isVisible)
    {
        CheckRootNull();
        transform.gameObject.SetActive(isVisible);
    }

    public virtual void Update()
    {
    }

    public virtual void OnDestroy()
    {
    }

    public virtual void OnSwitchTo()
    {
    }

    public bool HasLoaded()
    {
        // Relies on SceneState's declaration order: every state from Loaded onward counts, so only
        // Unloaded gives false.
        return State >= SceneState.Loaded;
    }
}
