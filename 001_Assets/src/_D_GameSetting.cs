/*
 * Non-fullscreen settings dialog. It wires buttons for re-login, opening customer service and
 * opening the CD-key dialog, and it builds the language, sound and push sections in the scroll
 * view. A red tip on the help button appears when a customer-service reply push arrives and is
 * hidden again once help is opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_GameSetting : Dialog
{
    private Button _btnChangeUser;
    private Button _btnCallHelp;
    private Button _btnCdKey;
    private Image _tipImg;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _btnChangeUser = transform.FindButton("Main/Button/Button_ChangeUser");
        _btnCallHelp = transform.FindButton("Main/Button/Button_CallHelp");
        _btnCdKey = transform.FindButton("Main/Button/Button_Cdkey");
        _tipImg = transform.Find<Image>("Main/Button/Button_CallHelp/Image");
        // All three sections receive the same scroll-view content transform as their parent.
        new _GameSetting_Language(transform.Find("Main/Scroll View/Viewport/Content"));
        new _GameSetting_Sound(transform.Find("Main/Scroll View/Viewport/Content"));
        new _GameSetting_Push(transform.Find("Main/Scroll View/Viewport/Content"));
    }

    private void OnEventPush(int opcode, string data)
    {
        switch (opcode)
        {
            case OpcodePush.Customer_Service_Reply:
                _tipImg.gameObject.SetActive(true);
                break;
        }
    }


    private void CallHelp()
    {
        // Opens the platform customer-service page and then clears the reply tip.
        PlatformSdk.GetInstance().OpenCustomerService(SdkHelper.CreateCustomServiceData());
        _tipImg.gameObject.SetActive(false);
    }

    private void OpenCdkey()
    {
        DialogManager.Show<_D_Cdkey>().OnShow();
    }

    protected override void OnCreate()
    {
        _btnChangeUser.onClick.AddListener(() =>
        {
            Game.Instance.ReLogin(true);
        });

        _btnCallHelp.onClick.AddListener(CallHelp);

        _btnCdKey.onClick.AddListener(OpenCdkey);

        // Server info decides whether the CD-key button exists: it is shown only when `cdkey_open`
        // equals 1 and hidden for any other value.
        DataCenter.GetOrCreate<ServerInfoOpen>().GetOrRequest((P_ServerInfoOpen data) =>
        {

            _btnCdKey.gameObject.SetActive(data.cdkey_open == 1);

        });

        // Only the `Customer_Service_Reply` opcode has an effect in `OnEventPush`; every other
        // push is ignored.
        EventCenter.Instance.Push.AddListener(OnEventPush);
    }
}
