/*
 * Dialog for changing the player's name and avatar. OnShow loads the current name and photo index
 * into the input and toggles, and selecting an avatar records its index. Confirm sends the name,
 * type and index to changeUserName. With item 14005 in the bag the request goes straight out as
 * type 1; without it the player confirms a 500-gold purchase and it goes out as type 2. Either
 * reply updates the cached name and photo, broadcasts both update events, applies cost_items to
 * the bag and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class _D_ChangePlayerName : Dialog 
{
    [SerializeField]
    public ToggleGroup m_iconGroup;
    [SerializeField]
    private Toggle[] m_iconList;
    [SerializeField]
    private InputField m_nameInput;
    [SerializeField]
    private Button m_randNameBtn;
    [SerializeField]
    private Button m_confirmBtn;    
    [SerializeField]
    private Button m_cancelBtn;

    private int m_iconId;
    private string m_name;
    private int m_type;
    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        // The serialized fields are reassigned here from child paths under ScaleRoot.
        m_iconGroup = transform.Find<ToggleGroup>("ScaleRoot/Head", true);
        // The six toggles are in photo order, so an array index equals the uphoto value. InitUI
        // indexes by it directly, which needs uphoto in 0 to 5.
        m_iconList = new Toggle[]{
            transform.Find<Toggle>("ScaleRoot/Head/Photo_0", true),
            transform.Find<Toggle>("ScaleRoot/Head/Photo_1", true),
            transform.Find<Toggle>("ScaleRoot/Head/Photo_2", true),
            transform.Find<Toggle>("ScaleRoot/Head/Photo_3", true),
            transform.Find<Toggle>("ScaleRoot/Head/Photo_4", true),
            transform.Find<Toggle>("ScaleRoot/Head/Photo_5", true)
        };

        m_nameInput = transform.Find<InputField>("ScaleRoot/Name/Input/InputField", true);
        m_randNameBtn = transform.Find<Button>("ScaleRoot/Name/Btn_rand", true);
        m_confirmBtn = transform.Find<Button>("ScaleRoot/Button/Btn_confirm", true);
        m_cancelBtn = transform.Find<Button>("ScaleRoot/Button/Btn_cancel", true);
    }

    protected override void OnCreate()
    {
        AddObserver();
    }

    public void OnShow()
    {
        Init();
    }

    private void Init()
    {
        InitData();
        InitUI();
    }
    private void InitData()
    {
        m_iconId = Uinfo.Instance.Player.Info.uphoto;
        m_name = Uinfo.Instance.Player.Info.uname;
        m_type = 1;
    }
    private void InitUI()
    {
        m_nameInput.text = m_name;
        m_iconList[m_iconId].isOn = true;
    }

    private void AddObserver()
    {
        m_confirmBtn.onClick.SetListener(OnClickComfirm);
        m_cancelBtn.onClick.SetListener(OnClickCancel);
        m_randNameBtn.onClick.SetListener(OnClickRandName);
        foreach (var icon in m_iconList)
        {
            // foreach gives each iteration its own icon variable, so each handler passes its own
            // toggle's game object.
            icon.onValueChanged.AddListener((isSelect) => OnClickIcon(icon.gameObject, isSelect));
        }
    }

    private void OnClickIcon(GameObject btn, bool isSelect)
    {
        if (isSelect)
        {
            // Reads the number after the six-character name prefix, e.g. Photo_3 gives 3. Toggle
            // names must keep this form for the parse to work.
            m_iconId = int.Parse(btn.name.Substring(6));
        }
    }
    void OnClickRandName()
    {
        Rpc.SendWithTouchBlocking<string>("getRandName", null, (data) => {
            m_nameInput.text = data;
        });
    }

    void OnClickComfirm()
    {
        m_name = m_nameInput.text;
        // An empty field shows an alert and sends nothing; a name of only spaces is still sent.
        if (!string.IsNullOrEmpty(m_name))
        {
            RequestChangeName();
        }
        else 
        {
            Alert.Ok(Lang.Get("请输入名字！"));
        }
    }

    void OnClickCancel()
    {
        Close();
    }

    private void RequestChangeName()
    {
        // A non-null bag entry for 14005 selects type 1, with no price prompt.
        if (Uinfo.Instance.Bag.GetItem(14005) != null)
        {
            m_type = 1;
            Rpc.SendWithTouchBlocking<ChangeNameInfo>("changeUserName", Json.ToJsonString(m_name, m_type, m_iconId), data =>
            {
                Uinfo.Instance.Player.Info.uname = data.uname;
                Uinfo.Instance.Player.Info.uphoto = data.uphoto;
                EventCenter.Instance.UpdatePlayerName.Broadcast();
                EventCenter.Instance.UpdatePlayerPhoto.Broadcast();
                Uinfo.Instance.AddItem(data.cost_items, false);
                MessageManager.Show(Lang.Get("个人信息修改成功"));
                Close();
            });
            
        }
        else
        {
            m_type = 2;
            // This confirm is always shown. The flag under key 21 is only passed to the alert and
            // saved back from win.setPrompt.
            var prompt = Uinfo.Instance.Prompt.GetValue(21);
            var win = _AlertWithPrompt.YesNo(
                string.Format(Lang.Get("确定花费{0}氪晶购买{1}×1吗？"), 500, Lang.Get("身份芯片")), 
                500, prompt);
            win.SetYesCallback(() =>
            {
                // The prompt choice is saved before the gold check, and a failed check just closes
                // the alert.
                Uinfo.Instance.Prompt.SetPrompt(21, win.setPrompt);
                var itemGold = new ItemGold(500);
                if (itemGold.CheckWithFalseHandle())
                {
                    win.Close();
                    Rpc.SendWithTouchBlocking<ChangeNameInfo>("changeUserName", Json.ToJsonString(m_name, m_type, m_iconId), data2 =>
                    {
                        Uinfo.Instance.Player.Info.uname = data2.uname;
                        Uinfo.Instance.Player.Info.uphoto = data2.uphoto;
                        EventCenter.Instance.UpdatePlayerName.Broadcast();
                        EventCenter.Instance.UpdatePlayerPhoto.Broadcast();
                        Uinfo.Instance.AddItem(data2.cost_items, false);
                        Alert.Ok(Lang.Get("道具购买成功，人物信息已修改"));
                        MessageManager.Show(Lang.Get("个人信息修改成功"));
                        Close();
                    });
                }
                else
                {
                    win.Close();
                }
            });
        }
    }
}

/// <summary>
/// Reply of changeUserName: the name and photo the server accepted and the items it charged.
/// </summary>
public class ChangeNameInfo
{
    public string uname;//玩家名字
    public int uphoto;//玩家头像
    public string cost_items;//道具花费
}
