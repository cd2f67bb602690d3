/// <summary>
/// Holds the app-wide events as readonly fields on one lazily created instance, so senders and
/// listeners meet through Instance. Destroy drops that instance, and the next Instance access
/// builds a fresh one with no listeners. Handlers attached to the old events stay with the old
/// instance.
/// </summary>
public class MainEventCenter
{
    private static MainEventCenter _instance;

    // Message to UIManager.
    public readonly JDEvent DialogShow = new JDEvent();
    public readonly JDEvent DialogClose = new JDEvent();

    public readonly JDEvent LoadingFinish = new JDEvent();

    public readonly JDEvent<string, string> SceneSwitch = new JDEvent<string, string>();

    //logout
    public readonly JDEvent Logout = new JDEvent();

    //RefreshServerList
    public readonly JDEvent RefreshServerList = new JDEvent();
    //充值结果回调
    public readonly JDEvent<int, string> ClientRechargeCallback = new JDEvent<int, string>();
    //FPS 显示开关
    public readonly JDEvent SwitchFpsShown = new JDEvent();


    public static MainEventCenter Instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new MainEventCenter();
            return _instance;
        }
    }

    public static void Destroy()
    {
        _instance = null;
    }
}
