/*
 * Creates, caches, stacks and hides UI dialogs on one persistent root that carries its own camera
 * and a shared blur background. Show builds the root on demand and instantiates a dialog prefab
 * the first time a name is requested; later calls reuse that instance. Shown dialogs sit in a list
 * ordered bottom to top, which drives sorting order, blur visibility and which dialogs below a
 * full-screen one are hidden. A dialog's EventClose leads to OnDialogClose, which pops it from the
 * stack and recomputes that state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class DialogManager
{
    /// <summary>
    /// Every dialog created so far, keyed by name; entries stay after closing, so reopening reuses
    /// the same object until Destroy.
    /// </summary>
    private static readonly Dictionary<string, Dialog> _dialogs = new Dictionary<string, Dialog>(32);
    /// <summary>
    /// Shown dialogs, with the last element the top one.
    /// </summary>
    private static readonly List<Dialog> _shownDialogList = new List<Dialog>(32);

    private static GameObject _dialogRoot;
    private static Camera _dialogCamera;
    private static BlurBg _blurBg;

    public static bool HasFullScreenDialogShow()
    {
        return GetTopFullScreenDialog() != null;
    }

    private static bool HasShown(Dialog dialog)
    {
        return _shownDialogList.Contains(dialog);
    }

    private static int GetCurrentSortingOrder()
    {
        if (_shownDialogList.Count > 0)
        {
            return _shownDialogList[_shownDialogList.Count - 1].Canvas.sortingOrder;
        }

        // With nothing shown the base is 99, the blur background's sorting order, so the first
        // dialog lands just above it.
        return 99;
    }

    public static T Show<T>() where T : Dialog
    {
        var type = typeof(T);
        return Show(type, type.Name) as T;
    }

    private static void ShowDialog(Dialog dialog)
    {
        _dialogCamera.enabled = true;

        dialog.SetVisible(true);

        if (dialog.ScaleRoot != null)
        {
            dialog.ResetScaleRoot();
        }

        // Each newly shown dialog sits 3 above the current top. Example: the first dialog gets 102
        // and the second 105; closing the second and reopening it gives 105 again.
        int newSortingOrder = GetCurrentSortingOrder() + 3;
        dialog.Canvas.sortingOrder = newSortingOrder;
        dialog.OnChangeCanvasSortingOrder(newSortingOrder);

        _shownDialogList.Add(dialog);
        // Blur and full-screen hiding are recomputed only after the dialog joins the list, since
        // both read the list.
        SetDialgBgVisible();

        if (dialog.IfHideBelow())
        {
            SortDialogsVisible();
        }

        dialog.IsShowing = true;
        EventCenter.Instance.DialogShow.Broadcast(dialog);

        MainEventCenter.Instance.DialogShow.Broadcast();
    }

    private static void CreateDialogRoot()
    {
        _dialogRoot = new GameObject("DialogRoot");
        GameObject.DontDestroyOnLoad(_dialogRoot);

        _dialogCamera = _dialogRoot.AddComponent<Camera>();
        // Renders only layers 5 and 12 (mask 4128); depth 30 draws it after cameras of lower
        // depth, and clearing only depth keeps the scene below visible.
        _dialogCamera.cullingMask = (1 << 5) | (1 << 12);
        _dialogCamera.depth = 30;
        _dialogCamera.useOcclusionCulling = false;
        _dialogCamera.clearFlags = CameraClearFlags.Depth;

        _dialogRoot.AddComponent<CameraAdapt>();

        var blurBg = GameObject.Instantiate(JDResources.Load<GameObject>("BlurBackground"), _dialogRoot.transform);
        var canvas = blurBg.GetComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = _dialogCamera;
        canvas.sortingOrder = 99;

        _blurBg = blurBg.GetComponentInChildren<BlurBg>();
    }

    private static void SetDialgBgVisible()
    {
        if (HasDialogShown())
        {
            bool visible = false;
            for (int i = 0; i < _shownDialogList.Count; i++)
            {
                // The blur stays on if any shown dialog asks for it, not only the top one.
                if (_shownDialogList[i].NeedBlurBackground())
                {
                    visible = true;
                }
            }
            _blurBg.SetVisible(visible);
        }
        else
        {
            _blurBg.SetVisible(false);
        }
    }

    private static void SortDialogsVisible()
    {
        var len = _shownDialogList.Count;

        bool hidePrevDialog = false;

        // Walking from the top down, dialogs stay visible up to and including the first one whose
        // IfHideBelow is true, and every dialog under it is hidden. Example: for a stack A, B
        // (full-screen), C, both C and B show and A is hidden.
        for (int i = len - 1; i > -1; i--)
        {
            var dialog = _shownDialogList[i];

            if (!hidePrevDialog)
            {
                hidePrevDialog = dialog.IfHideBelow();

                if (!dialog.IsVisible())
                    dialog.SetVisible(true);
            }
            else
            {
                if (dialog.IsVisible())
                    dialog.SetVisible(false);
            }
        }
    }

    public static Dialog GetTopDialog()
    {
        if (_shownDialogList.Count > 0)
        {
            return _shownDialogList[_shownDialogList.Count - 1];
        }

        return null;
    }

    private static Dialog GetTopFullScreenDialog()
    {
        Dialog result = null;

        int len = _shownDialogList.Count;
        for (int i = len - 1; i >= 0; i--)
        {
            var dialog = _shownDialogList[i];

            // Returns the first full-screen dialog found from the top, or null when there is none,
            // which HasFullScreenDialogShow and GetTopDialogName rely on.
            if (dialog.IfHideBelow())
            {
                result = dialog;
                break;
            }
        }

        return result;
    }

    public static void CloseDialog<T>()
    {
        Type type = typeof(T);
        var key = type.Name;

        if (_dialogs.ContainsKey(key))
        {
            _dialogs[key].Close();
        }
    }

    public static void CloseAllDialog()
    {
        int len = _shownDialogList.Count;
        // Iterates backward because each Close can remove its dialog from the list through
        // OnDialogClose; dialogs that return true from SkipWhenCloseAll stay open.
        for (int i = len - 1; i >= 0; i--)
            if (!_shownDialogList[i].SkipWhenCloseAll())
            _shownDialogList[i].Close();
           
    }

    private static bool HasDialogShown()
    {
        return _shownDialogList.Count > 0;
    }

    private static void OnDialogClose(Dialog dialog)
    {
        JDDebug.TimeStart(1);

        // Remove returns false for a dialog already off the stack, so a repeated close event
        // broadcasts nothing.
        var removed = _shownDialogList.Remove(dialog);
        if (removed)
        {
            SetDialgBgVisible();
            SortDialogsVisible();

            EventCenter.Instance.DialogClose.Broadcast(dialog);

            MainEventCenter.Instance.DialogClose.Broadcast();
        }

        // The dialog camera is switched off whenever the stack is empty and switched back on in
        // ShowDialog.
        if (!HasDialogShown())
        {
            _dialogCamera.enabled = false;
        }
    }

    public static void CloseDialog(Dialog dialog)
    {
        dialog.Close();
    }

    public static void Destroy()
    {
        // Destroys the root along with its camera and every dialog object and forgets them, so the
        // next Show rebuilds everything.
        if (_dialogRoot)
        {
            GameObject.Destroy(_dialogRoot);
            _dialogs.Clear();
            _shownDialogList.Clear();
            _dialogRoot = null;
            _dialogCamera = null;
        }
    }

    public static void SetAllDialogsVisible(bool visible)
    {
        if (_dialogRoot == null)
        {
            CreateDialogRoot();
        }

        // Toggles the whole root, creating it first if needed, without touching the shown list.
        _dialogRoot.SetActive(visible);
    }

    public static bool IsDialgRootVisible()
    {
        if (_dialogRoot == null)
        {
            return false;
        }
        return _dialogRoot.activeSelf;
    }

    public static List<Dialog> GetShownDialogList()
    {
        return _shownDialogList;
    }

    public static string GetTopDialogName()
    {
        var dialog = GetTopFullScreenDialog();
        if (dialog == null)
        {
            return "";
        }
        return dialog.Name;
    }

    public static bool IsDialogShown(string name)
    {
        var len = _shownDialogList.Count;
        
        for (int i = 0; i < len; i++)
        {
            var dialog = _shownDialogList[i];
            // Also accepts the name with a (Clone) suffix.
            if (dialog.Name == name || dialog.Name == name + "(Clone)")
            {
                return true;
            }
        }

        return false;
    }

    public static T GetInstanceOfDialog<T>() where T : Dialog
    {
        var type = typeof(T);

        Dialog dialog = null;
        _dialogs.TryGetValue(type.Name, out dialog);

        return dialog as T;
    }

    public static Camera GetDialogCamera()
    {
        return _dialogCamera;
    }

    private static Dialog CreateDialog(Type t, string dialogName)
    {
        var dialogPrefab = GetDialogPrefabName(dialogName);
        var go = JDResources.Load<GameObject>(dialogPrefab);

        if (go == null)
        {
            throw new Exception(string.Format("Can't create dialog {0}, dialogPrefab must be in {1}", dialogName, dialogPrefab));
        }

        // The prefab is loaded under the dialog's name and instantiated under the root, then
        // activated before the script component is added.
        go = GameObject.Instantiate(go, _dialogRoot.transform);
        go.SetActive(true);

        var dialog = go.AddBehaviour(t) as Dialog;
        dialog.Name = dialogName;

        // Only dialogs that ask for camera mode are tied to the dialog camera; the others keep the
        // prefab's canvas settings.
        if (dialog.IsScreenSpaceCameraMode())
        {
            dialog.Canvas.renderMode = RenderMode.ScreenSpaceCamera;
            dialog.Canvas.worldCamera = _dialogCamera;
        }

        // This subscription keeps the shown list in step when a dialog closes itself.
        dialog.EventClose += OnDialogClose;

        return dialog;
    }

    private static Dialog Show(Type t, string dialogName)
    {
        if (_dialogRoot == null)
        {
            CreateDialogRoot();
        }

        JDDebug.TimeStart(0);

        Dialog dialog;
        if (!_dialogs.TryGetValue(dialogName, out dialog))
        {
            dialog = CreateDialog(t, dialogName);
            dialog.DoCreate();
            _dialogs.Add(dialogName, dialog);
        }

        // A dialog already on the stack is not pushed again. If it has a scale root, that root is
        // reset, and the dialog is shown only if it is no longer on the stack afterwards.
        if (!HasShown(dialog))
        {
            ShowDialog(dialog);
        }
        else if (dialog.ScaleRoot != null)
        {
            dialog.ResetScaleRoot();
            if (!HasShown(dialog))
            {
                ShowDialog(dialog);
            }
        }

        return dialog;
    }

    private static string GetDialogPrefabName(string dialogScriptName)
    {
        return dialogScriptName;
    }
}
