/*
 * Maps a share type to a new info object for that kind of shared content: scout mail, battle mail
 * or ship info. Any other value returns null, so callers must check the result.
 */
using UnityEngine;
using UnityEngine.UI;

public static class IShareToChat
{
    public static InfoForShare CreatShareInfo(ShareType type)
    {
        switch (type)
        {
            case ShareType.ScoutMail:
                return new ShareScoutMailInfo();
            case ShareType.BattleMail:
                return new ShareBattleMailInfo();
            case ShareType.ShipInfo:
                return new ShareShipInfo();
            default:
                return null;
        }
    }
}
