
/// <summary>
/// Integer step types for the guided tutorial flow, numbered 1 to 46. They cover moving to and
/// upgrading buildings, conversations, research, opening and closing dialogs, highlighting UI, fake
/// battles, ship and equipment steps, resource collection, and mission reminders.
/// </summary>
public static class GuideFlowType
{
    public const int MoveToBuilding = 1;
    public const int Conversation = 2;
    public const int DoTechResearch = 3;
    public const int WaitOpenBuilding = 4;
    public const int GoToRebel = 5;
    /// <summary>
    /// Values 6 and 8 are not used, so the codes skip on either side of SetShipAtk (7).
    /// </summary>
    public const int SetShipAtk = 7;
    public const int EnableAutoBuild = 9;
    public const int ChargeSoldiers = 10;
    public const int QuickButton = 11;
    public const int SecondBuilingTeam = 12;
    public const int ShipDetail = 13;
    public const int EnterScene = 14;
    public const int RescueShip = 15;
    public const int SoldierEmploy = 16;
    public const int WaitOpenDialog = 17;
    public const int HighLightMainMenuBtn = 18;
    public const int HighLightPlayerIcon = 19;
    public const int WaitOpenTabDialog = 20;
    public const int FakeBattle = 21;
    /// <summary>
    /// DoOpenDialog (22) and DoOpenTabDialog (23) sit apart from their waiting counterparts
    /// WaitOpenDialog (17) and WaitOpenTabDialog (20).
    /// </summary>
    public const int DoOpenDialog = 22;
    public const int DoOpenTabDialog = 23;
    public const int BlockUnlock = 24;
    public const int UnlockEquip = 25;
    public const int SoldierEmploySpeedUp = 26;
    public const int DoCloseAllDialog = 27;
    public const int SetPirateSearchLv = 28;
    public const int UpgradeBuildings = 29;
    public const int ReadMail = 30;
    public const int CloseDialogManual = 31;
    public const int UpgradeSameBuilding = 32;
    public const int BranchMission = 33;
    public const int UpgradeEquip2 = 34;
    public const int CollectResource = 35;
    public const int HarvestTech = 36;
    public const int BuildingSpeedUp = 37;
    public const int SweepRebel = 38;
    public const int ModifyShip = 39;
    public const int UnlockTaskBar = 40;
    public const int UpgradeShipLevel = 41;
    public const int OpenQuickMissionList = 42;
    /// <summary>
    /// EnterScene2 (43) is a separate code from EnterScene (14). The shared name does not make them
    /// one step type.
    /// </summary>
    public const int EnterScene2 = 43;
    public const int OpenActivity = 44;
    public const int RemindTask = 45;
    
    /// <summary>
    /// 任意两艘船都可以攻击
    /// </summary>
    public const int SetAnyShipAtk = 46;
}
