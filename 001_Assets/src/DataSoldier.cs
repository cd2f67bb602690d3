/*
 * Holds a single public energy cost, initialised to 0.1f.
 */
using UnityEngine;
using JetBrains.Annotations;

public class DataSoldier
{
    public float EnergyCost = 0.1f;
}
