/*
 * Tooltip dialog for an item. It fills a name coloured by quality plus a description, taken either
 * from an item id and count or from values passed in. The tip is placed near a world position
 * inside the dialog's bounds. `Update` closes it on any left mouse press that does not hit the tip
 * itself.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class _D_ItemTip : Dialog, IUpdate
{
    private Text _textItemName;
    private Text _textItemDesc;

    private RectTransform _TipTransform;
    private RectTransform _root;
    private string _name;
    private string _desc;

    private int _qua;

    Canvas canvas;
    Camera transCamera;
    Vector2 tipSize;
    GameObject _tipGameObject;
    Vector2 _pos;
    Vector2 _rootSize;
    public override bool NeedBlurBackground()
    {
        return false;
    }


    protected override void InitRef()
    {
        _textItemName = transform.Find<Text>("Tip/Text_name");
        _textItemDesc = transform.Find<Text>("Tip/Text_desc");
        _TipTransform = transform.Find<RectTransform>("Tip");
        _root = transform.GetComponent<RectTransform>();
    }

    protected override void OnCreate()
    {
        // Sizes are read once here; `RegularPos` clamps with these stored values.
        tipSize = _TipTransform.sizeDelta;
        _rootSize = _root.sizeDelta;
        canvas = transform.GetComponent<Canvas>();
        _tipGameObject = _TipTransform.gameObject;
    }

    public void OnShow(int itemid, int count, Vector3 itemPos)
    {
        IItemForShow a = ItemHelper.CreateItemForShow(itemid, count);
        _name = a.GetName();
        _desc = a.GetDesc();
        _qua = a.GetQua();
        SetContent();
        SetPostion(itemPos);
    }


    public void OnShowGold(string name, int qua, string desc, Vector3 itemPos)
    {
        SetGoldContent(name, qua, desc);
        SetPostion(itemPos);
    }

    void SetGoldContent(string name, int qua, string desc)
    {
        this._qua = qua;
        this._name = name;
        this._desc = desc;
        SetContent();
    }



    void SetContent()
    {
        _textItemName.color = _ColorConfig.GetQuaColor(_qua);
        _textItemName.text = _name;
        _textItemDesc.text = _desc;
    }

    void SetPostion(Vector3 itemPos)
    {
        // With no canvas or world camera, the tip keeps its old position.
        if (canvas != null && canvas.worldCamera != null)
        {
            transCamera = canvas.worldCamera;
            Vector3 originPos = transCamera.WorldToScreenPoint(itemPos); //原位置 世界转屏幕
            originPos = TransformToRelativePos(originPos);//以画布中心为原点的屏幕坐标
            originPos = RegularPos(originPos);
            _TipTransform.localPosition = originPos;
        }
    }
    public override bool IsFullScreen()
    {
        return false;
    }


    Vector3 TransformToRelativePos(Vector3 originPos)
    {
        // Turns the screen point into a local point in `_root`, with the root's pivot as origin.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_root, originPos, canvas.worldCamera, out _pos);
        return _pos;
    }



    /// <summary>
    /// Moves the tip 150 below the item and clamps x to keep it inside the root's width. If it then
    /// falls past the bottom edge, it moves to 150 above the item instead. Example with a 1280x720
    /// root and a 400x200 tip: x is clamped to [-440, 440]; an item at y = -200 first gives -350,
    /// which is below -260, so the result is -50.
    /// </summary>
    Vector3 RegularPos(Vector3 transPos)
    {
        int height = 150;
        transPos -= new Vector3(0, height, 0);
        transPos = new Vector3(Mathf.Clamp(transPos.x, (-_rootSize.x / 2 + tipSize.x / 2), (_rootSize.x / 2 - tipSize.x / 2)), transPos.y, transPos.z);
        if (transPos.y < (-_rootSize.y / 2 + tipSize.y / 2))
        {
            transPos += new Vector3(0, height * 2, 0);
           
        }
        return transPos;

    }

    public void Update()
    {

        // Uses a 3D physics raycast up to 1000 units on the "UI" layer, so the tip only counts as
        // hit if its object has a collider. A miss, or a hit on any other object, closes the
        // dialog.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = canvas.worldCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            LayerMask lay = 1 << LayerMask.NameToLayer("UI");
            if (!Physics.Raycast(ray, out hit, 1000, lay.value))
            {
                Close();
            }
            else
            {
                if (hit.collider.gameObject != _tipGameObject)
                {
                    Close();
                }
            }
        }
    }
}
