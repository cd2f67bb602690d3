/// <summary>
/// Pairs an RPC function name with the socket index it goes to; the private constructor limits
/// values to the static instances declared here.
/// </summary>
public class Cmd
{
	// func名，socketIndex(GSWorker, Battle有两个互相独立的socket)
    public static readonly Cmd getUnixTimeStamp = new Cmd("getUnixTimeStamp", 1);
	public static readonly Cmd Battle = new Cmd("login", 2);

	private Cmd(string func, int socketIndex)
	{
		Func = func;
		SocketIndex = socketIndex;
	}

	public string Func { get; private set; }
	public int SocketIndex { get; private set; }
}
