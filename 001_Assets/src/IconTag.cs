using Ss.Common;
using UnityEngine;
using UnityEngine.UI;

public enum IconTag
{
    // Quick Panel
    IconCrysal = 1,
    /// <summary>
    /// Quick-panel tags run from 1 to 28, with 29 and 30 skipped.
    /// </summary>
    IconMetal = 2,
    IconEnergy = 3,
    IconSoldier = 4,
    QuickSoldier = 5,
    QuickTech = 6,
    QuickBuild = 7,
    QuickMaterial = 8,
    QuickActivity = 9,
    QuickRebel = 10,
    QuickPirate = 11,
    QuickBattle = 12,
    QuickMeteor = 13,
    QuickWorldGuide = 14,
    ButtonActivity = 15,
    MenuChat = 16,

    // Main Panel
    ButtonBase = 17, // base entry
    ButtonFleet = 18,
    ButtonTask = 19,
    ButtonMail = 20,
    ButtonBag = 21,
    ButtonSetting = 22,
    ButtonRank = 23,
    ButtonState = 24,
    QuickResource = 25,
    QuickCityMain = 26,
    QuickWorldMain = 27,
    ButtonSpace = 28,
    ButtonRebel = 31,

    // Common Dialog
    ResearchItemButton = 1001,
    ShipSetAtkButton = 1002,
    ShipChangeButton = 1003,
    ShipChargeButton = 1004,
    AutoBuildButton = 1005,
    SecondBuildingTeamButton = 1006,
    SoldierProduceButton = 1007,
    PlayerHeadButton = 1008,
    BlockFrame = 1009,
    RebelItem = 1010,
    ShipPreunlockIcon = 1011,
    ShipEquipSlot = 1012,
    ShipListItem = 1013,
    SoldierEmploySpeedUpButton = 1014,
    BuildingTabFreeButton = 1015,
    ResTabFreeButton = 1016,
    ShipListEmptyItem = 1017,
    UpgradeBuildingButton = 1018,
    PirateAttackButton = 1019,
    MailListItem = 1020,
    DialogCloseButton = 1021,
    MissionItemClickButton = 1022,
    ListUpgradeBuildingButton = 1023,
    SoldierEmployHarvestButton = 1024,
    SpeedUpDirectBtn = 1025,
    PirateModel = 1026,
    ResCollectButton = 1027,
    TechHarvestButton = 1028,
    BattleCloseButton = 1029,
    SpeedUpBuildingButton = 1030,
    SpeedUp5MinBtn = 1031,
    RebelGainShipButton = 1032,
    Rebel5TimesButton = 1033,
    ModifyEntryButton = 1034,
    UpgradeShipEntryButton = 1035,
    UpgradeShipUseButton = 1036,
    ModifyConfirmButton = 1037,
    EquipPutOnButton = 1038,
}
