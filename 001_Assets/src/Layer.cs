/*
 * Names the Unity layer indices used in code. 0, 1, 2, 4 and 5 are Unity's built-in layers, and
 * the rest must match the layer list in the project settings. For a culling or raycast mask, use 1
 * << the value, for example 1 << Ships.
 */
using UnityEngine;

public class Layer 
{	
	public const int Default        = 0;	
	public const int TransparentFX  = 1;	
	public const int IgnoreRaycast  = 2;	
	public const int Water          = 4;	
	public const int UI             = 5;	
	public const int CityBuildingUI = 10;	
	public const int MenuUI         = 11;	
	public const int Effects        = 12;
    public const int BroadCastEffect = 13;
    public const int PowerUpEffect  = 14;
	public const int Ships          = 15;
	public const int ShipsUI        = 16;
	public const int City           = 17;
	public const int ShipDisplay    = 18;
	public const int Planet         = 22;
	public const int WorldUI        = 23;
	public const int WorldGrid      = 25;
	public const int WorldFleet     = 26;
	public const int WorldBg        = 27;
	public const int World_SpaceBattleGuide = 28;
	public const int World_SpaceBattleGuide_UI = 29;
}
