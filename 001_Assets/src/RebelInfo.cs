/*
 * Caches the player's rebel progress from the server and advances it locally when a higher rebel
 * is defeated.
 */
using System;
using LitJson;
using UnityEngine;

public class RebelInfo : DataModel
{
    private P_Rebel _info;

    public P_Rebel Info
    {
        get { return _info; }
    }

    /// <summary>
    /// CurRebel and NextRebel read _info, so Refresh must complete first.
    /// </summary>
    public int CurRebel
    {
        get { return _info.cur_rebel; }
    }
    public int NextRebel
    {
        get { return _info.next_rebel; }
    }

    public void Refresh(Action callback)
    {
        Rpc.Send<P_Rebel>(
                    "getUserRebelInfo",
                    null,
                    data =>
                    {
                        _info = data;
                        if (callback != null)
                        {
                            callback();
                        }
                    });
    }

    public void OnDefeatRebel(int rebel_id)
    {
        // Progress only moves forward: with cur 4, defeating 6 gives cur 6 and next 7, while
        // defeating 3 changes nothing.
        if (rebel_id > CurRebel)
        {
            _info.cur_rebel = rebel_id;
            _info.next_rebel = rebel_id + 1;
        }
    }
}
