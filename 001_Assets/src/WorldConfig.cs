using UnityEngine;

public class WorldConfig{
    //坐标单位大小，现在用行星大小计算
    public static float UNIT_SIZE = 19;
    /// <summary>
    /// SIN and COS hold sin 30° and cos 30° and are multiplied by UNIT_SIZE in WorldPosition for
    /// the hex-style projection.
    /// </summary>
    public static float SIN = 0.5f;
    public static float COS = 0.866f;

    public static int SEE_RADIUS = 4;
    public static int CENTER_AREA_INDEX = 12;

    // Boss land types (fixed battle prepare times) and the commander level needed to attack an NPC planet.
    public const int PLANET_BOSS_TYPE = 601;
    public const int PLANET_GUILD_BOSS = 602;
    public static int UserLevelLord_lord = 30;
}
