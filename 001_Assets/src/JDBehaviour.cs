/*
 * Makes a plain class act like a Unity component: it holds a transform and game object that are
 * kept paired, sends coroutine and destroy calls to JDBehaviourManager keyed by that game object,
 * and refuses construction unless the static EnableNew flag is set.
 */
using System;
using System.Collections;
using UnityEngine;


public abstract class JDBehaviour
{
    private Transform _transform;
    public Transform transform
    {
        set
        {
            _transform = value;
            // Setting either property also sets the other, so the pair always matches; assigning
            // null fails at this line.
            _gameObject = _transform.gameObject;
        }
        get
        {
            return _transform;
        }
    }

    private GameObject _gameObject;
    public GameObject gameObject
    {
        set
        {
            _gameObject = value;
            _transform = _gameObject.transform;
        }
        get
        {
            return _gameObject;
        }
    }

    protected JDBehaviour()
    {
        if (!EnableNew)
        {
            throw new Exception("Shouldn't new JDBehaviour, use GameObject.AddBehaviour() instead!");
        }
    }

    public virtual void Awake()
    {

    }

    public static bool EnableNew { get; set; }

    public void StartCoroutine(IEnumerator routine)
    {
        JDBehaviourManager.StartCoroutine(gameObject, routine);
    }

    public void StopAllCoroutines()
    {
        JDBehaviourManager.StopCoroutines(gameObject);
    }

    public static void Destroy(GameObject go)
    {
        JDBehaviourManager.DestroyGameObject(go);
    }

    public static implicit operator bool(JDBehaviour source)
    {
        // Lets code write `if (behaviour)` to check that both the instance and its game object
        // exist.
        return source != null && source.gameObject != null;
    }
}
