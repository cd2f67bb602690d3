/// <summary>
/// The signed-in player: platform credentials kept across logouts, and the game-session fields
/// set by the login answer, which Destroy clears on logout.
/// </summary>
public static class User
{
    public static string login_id;
    public static string login_session;
    public static string login_account;

    /// <summary>
    /// Sign in through the platform on its own once the server list has arrived.
    /// </summary>
    public static bool DefaultLogin = true;
    public static bool isLogoutLogin;

    public static P_ServerList.ServerInfo Server;

    public static int Uid;
    public static string Uidkey;
    public static string role_create_ts;
    public static bool IsNewAccount;
    public static RecomendInfo Recomend;

    public static void Destroy()
    {
        Uid = 0;
        Uidkey = null;
        role_create_ts = null;
        IsNewAccount = false;
        Recomend = null;
    }
}
