/*
 * Holds one persistent ship preview. The Instance property loads and instantiates a prefab on
 * first use, keeps it across scene loads and attaches this behaviour. ShowShip swaps the shown
 * model under the Ship child and picks static, spin-only or spin-and-attack animation, while touch
 * rotation and the angle setters turn that same root. Logout destroys the object and clears the
 * instance, so the next access builds a fresh one.
 */
using UnityEngine;
using DG.Tweening;

public class _ShipDisplayControl : JDBehaviour
{
    public enum DisplayMode
    {
        Static,
        AutoRotateOnly,
        RotateAndAttack,
    }

    private static _ShipDisplayControl _instance;
    public static _ShipDisplayControl Instance
    {
        get
        {
            if (_instance == null)
            {
                var original = JDResources.Load<GameObject>("PFB_ship_show");
                var go = Object.Instantiate(original) as GameObject;
                Object.DontDestroyOnLoad(go);
                _instance = go.AddBehaviour<_ShipDisplayControl>();
            }
            return _instance;
        }
    }

    private Transform _shipRoot;

    private int _shipId;

    private GameObject _ship;

    private _ShipRotateAndAttack _rotateAndAttack;

    private _ShipRotateOnly _rotateOnly; 

    public override void Awake()
    {
        _shipRoot = transform.Find("Ship");
        // The assignment replaces any earlier touch handler, so drags turn this root.
        TouchRotate.OnTouchRotate = DoRotate;

        _rotateAndAttack = gameObject.AddBehaviour<_ShipRotateAndAttack>();
        _rotateOnly = new _ShipRotateOnly(transform);

        InitEvent();
    }

    private void InitEvent()
    {
        EventCenter.Instance.Logout.AddListener(OnLogout);
    }

    public void ShowShip(int shipid, DisplayMode mode = DisplayMode.Static)
    {
        _shipId = shipid;
        ClearShips();
        var shipObj = Cfg.Ship.GetShipObject4Show(shipid, false);
        shipObj.transform.SetParent(_shipRoot, false);
        shipObj.transform.localPosition = Vector3.zero;
        EffectExtension.SetLayerToChildren(shipObj, 18);
        _ship = shipObj;

        gameObject.SetActive(true);

        // Each mode stops the animator it does not use, and Static stops both and sets a fixed yaw
        // of -145 degrees.
        switch (mode)
        {
            case DisplayMode.Static:
                _rotateAndAttack.Clear();
                _rotateOnly.Clear();
                _shipRoot.localEulerAngles = new Vector3(0, -145, 0);
                break;
            case DisplayMode.AutoRotateOnly:
                _rotateAndAttack.Clear();
                _rotateOnly.StartAnimation(_ship);
                break;
            case DisplayMode.RotateAndAttack:
                _rotateOnly.Clear();
                _rotateAndAttack.StartAnimation(_ship, _shipId);
                break;
        }
    }

    public void CloseShipShow()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void DoRotate(float angle)
    {
        _shipRoot.transform.Rotate(Vector3.up, angle, Space.Self);
    }

    public Vector3 GetEulerAngles()
    {
        return _shipRoot.eulerAngles;
    }

    public void SetEulerAngles(Vector3 v)
    {
        _shipRoot.eulerAngles = v;
    }

    public void DoSetEulerAngles(Vector3 v)
    {
        // Tweens to the angles over 0.5 seconds, while SetEulerAngles jumps at once, and both work
        // in world space.
        _shipRoot.DORotate(v, 0.5f);
    }

    private void Clear()
    {
        _rotateAndAttack.Clear();
        _rotateOnly.Clear();
        ClearShips();
    }

    private void ClearShips()
    {
        // Counts down from childCount to 1 and destroys child i-1, so every child index stays
        // valid.
        for (int i = _shipRoot.childCount; i > 0; i--)
        {
            Object.Destroy(_shipRoot.GetChild(i - 1).gameObject);
        }
    }
    private void OnLogout()
    {
        // Nulling _instance lets the Instance getter rebuild the preview on its next access.
        Object.Destroy(gameObject);
        _instance = null;
    }
}
