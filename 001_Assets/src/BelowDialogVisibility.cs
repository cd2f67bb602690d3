/*
 * Shows or hides this object by two conditions: the current scene must be on a name whitelist, and
 * no full-screen dialog may be open. Create adds the behaviour and calls Init, which stores the
 * whitelist and applies the check once. Awake subscribes to events so the check runs again on
 * scene switches and on dialog show or close.
 */
using UnityEngine;

public class BelowDialogVisibility : ObjectOnOff
{
    private string[] _sceneNameWhiteList;

    private void Init(params string[] scenes)
    {
        // A null or empty list falls back to the two default scene names.
        if (scenes == null || scenes.Length == 0)
            _sceneNameWhiteList = new string[] {"City", "World"};
        else
            _sceneNameWhiteList = scenes;

        SceneOrDialogChange();
    }

    public static BelowDialogVisibility Create(GameObject go, params string[] scenes)
    {
        var oo = go.AddBehaviour<BelowDialogVisibility>();
        oo.Init(scenes);
        return oo;
    }

    public override void Awake()
    {
        InitEvent();
    }
    
    private void InitEvent()
    {
        EventCenter.Instance.DialogShow.AddListener(dialog =>
        {
            // Only dialogs for which IfHideBelow is true trigger a recheck.
            if (dialog.IfHideBelow())
                SceneOrDialogChange();
        });
        EventCenter.Instance.DialogClose.AddListener(dialog =>
        {

            if (dialog.IfHideBelow())
                SceneOrDialogChange();
        });
        EventCenter.Instance.SceneSwitch.AddListener((from, to) => {SceneOrDialogChange();});
    }

    private void SceneOrDialogChange()
    {
        string currentSceneName = _GameSceneManager.Instance.CurrentScene.Name;

        bool t = false;
        for (int i = 0; i < _sceneNameWhiteList.Length; i++)
        {
            if (_sceneNameWhiteList[i] == currentSceneName)
            {
                t = true;
                break;
            }
        }
        
        // Both conditions must hold. For example, in "City" with a full-screen dialog open, the
        // object is hidden.
        if (!DialogManager.HasFullScreenDialogShow() && t)
        {
            SetActive(true, (int)OnOffType.SceneOrDialog);
        }
        else
        {
            SetActive(false, (int)OnOffType.SceneOrDialog);
        }
    }

    public enum OnOffType
    {
        Default = 0,
        SceneOrDialog = 9
    }
}
