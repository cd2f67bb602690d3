/*
 * Dialog for redeeming a gift code. Confirm sends the field text to getCdkeyGift, adds the
 * returned items to the bag and shows them. Paste copies the clipboard into the field, and OnShow
 * clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Cdkey : Dialog
{
    Button _btnConfirm;
    Button _btnPaste;

    InputField _inputField;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _btnConfirm = UI.Button("Btn_Confirm");
        _btnPaste = UI.Button("Btn_Paste");
        
        _inputField = UI.Get<InputField>("Input_Field");
    }

    protected override void OnCreate()
    {
        _btnConfirm.onClick.AddListener(() =>
        {
            string inputStr = _inputField.text;
            Rpc.Send<string>("getCdkeyGift", Json.ToJsonString(inputStr), data=>
            {
                Uinfo.Instance.AddItem(data);//将数据返回到背包
                MessageManager.ShowRewards(data);
            });
        });

        _btnPaste.onClick.AddListener(() =>
        {
            string cdkey = PlatformSdk.GetInstance().GetClipBoardString();
            // An empty or null clipboard leaves the current text untouched.
            if (!string.IsNullOrEmpty(cdkey)) _inputField.text = cdkey;
        });
    }

    public void OnShow()
    {
        _inputField.text = "";
    }

}
