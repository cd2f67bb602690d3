/*
 * Holds the lock icon and name plate for a locked building, and sets the name, icon scale and
 * plate width from the building type.
 */
using UnityEngine;
using UnityEngine.UI;

public class _BuildingLock
{
    public _BuildingLock(Transform t)
    {
        transform = t;
        _imgLock = UguiExtension.FindImage(t, "ImageLock");
        _imgNameBack = UguiExtension.FindImage(t, "ImageBack");
        _textName = UguiExtension.FindText(_imgNameBack.transform, "Text");
    }
    
    public Transform transform { get; private set; }

    private Image _imgLock;
    private Image _imgNameBack;
    private Text _textName;
    
    public void UpdateUI(int BuildingType)
    {
        _textName.text = Cfg.Building.GetBuildingName(BuildingType);
        _imgLock.transform.localScale = Vector3.one * 1.1f;
        // Plate width is the text's preferred width plus 20, at a height of 42.
        _imgNameBack.rectTransform.sizeDelta = new Vector2(_textName.preferredWidth + 20f, 42f);
    }
}
