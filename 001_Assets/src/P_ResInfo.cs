/*
 * Serializable resource amounts: metal, crystal and energy as 64-bit counts.
 */
using System;

/// <summary>
/// 资源类.
/// </summary>
[Serializable]
public class P_ResInfo {
	
	public Int64 num_metal;
	public Int64 num_crystal;
	public Int64 num_energy;
}
