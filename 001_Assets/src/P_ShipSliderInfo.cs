/*
 * Serializable slider values: current, maximum, original and change amounts.
 */
using System;

[Serializable]
public class P_ShipSliderInfo
{
	public Int32 nowValue;
	public Int32 maxValue;
	public Int32 originValue;
	public Int32 changeValue;
}
