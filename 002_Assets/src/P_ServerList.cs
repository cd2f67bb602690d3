/*
 * Holds the data of a server-list reply: servers with address, index, name, platform and state,
 * news entries, and one integer field. ServerInfo.ToString lists every field.
 */
using System;

public class P_ServerList 
{
    public ServerInfo[] serverlist;

    public News[] news;

    public int qq;

    [Serializable]
    public class ServerInfo
    {
        public string address;

        public string index;

        public string name;
        public string platform;
        public int state;
        public override string ToString()
        {
            return string.Format("name={0}, address={1}, index={2}, platform={3}, state={4}", 
                name, address, index, platform, state);
        }
    }
}
