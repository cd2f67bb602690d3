/// <summary>
/// Groups constant key strings for login name, passwords, last server and language, plus new_id of
/// -1.
/// </summary>
public class LocalSave
{
    public const string LoginName			= "loginName";
    public const string LoginPasswords		= "loginPasswords";
    public const string LastServer		    = "lastServer";
    public const string Lang				= "lang";
    public const int new_id				    = -1;

    public LocalSave()
    {
    }
}
