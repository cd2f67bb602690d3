/// <summary>
/// Three states a ship slot can be in: free, busy or locked.
/// </summary>
public enum ShipSlotState
{
	Free ,
	Busy ,
	Lock
}
