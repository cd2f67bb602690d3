/// <summary>
/// Mail category codes: 1 for system mail and 2 for normal mail.
/// </summary>
public static class MailClass
{
    public const int Sys = 1;
    public const int Normal = 2;
}
