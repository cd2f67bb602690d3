/*
 * Keeps a login background alive across scene loads through a static Instance, which Destroy
 * clears after scheduling removal.
 */
using UnityEngine;

public class _LoginBg : MonoBehaviour {

    public static _LoginBg Instance
    {
        get;
        set;
    }

    void Awake()
    {
        _LoginBg.Instance = this;
        GameObject.DontDestroyOnLoad(gameObject);
    }

    public void SetVisible(bool visible)
    {
        this.gameObject.SetActive(visible);
    }

    public void Destroy()
    {
        GameObject.Destroy(gameObject);
        Instance = null;
    }

}
