using System.Collections.Generic;

// <summary>
/// 科技信息.
/// </summary>

public class P_TechResearched {
	
	public List<P_Tech> u_tech;
	
}
