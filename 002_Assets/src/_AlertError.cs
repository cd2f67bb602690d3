using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;


/// <summary>
/// Dialog with yes , no and close button
/// </summary>
public class _AlertError : _AlertYesNo
{
    /// <summary>
    /// Empty on purpose: error dialogs keep the prefab's fixed size whatever the text length.
    /// </summary>
    protected override void Resize()
    {
        //尺寸固定
    }
}
