/*
 * Carries a single soldier count as a plain data object.
 */
using UnityEngine;

public class P_AddSoliderToShip
{
    public int soldier;
}
