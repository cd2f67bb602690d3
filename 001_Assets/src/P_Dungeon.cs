/*
 * Serializable dungeon state holding umid and an explore count.
 */
using System;
[Serializable]
public class P_Dungeon
{
    public int umid;
    public int explore_count;
}
