/*
 * Dialog test helpers: one builds a server list holding a single entry, and the other opens the
 * cdkey dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestDialog
{
    void TestListView()
    {
        var t = new P_ServerList();
        t.serverlist = new[]
        {
            new P_ServerList.ServerInfo()
            {
                index = "1011",
                name = "h1",
                state = 0,
            }
        };
    }

    public static void Test()
    {
        DialogManager.Show<_D_Cdkey>().OnShow();
    }
}
