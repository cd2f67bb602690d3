/*
 * Wraps a map object and hides every child mesh renderer on Init, keeping the renderers so callers
 * can fetch them through GetMeshs.
 */
using UnityEngine;

/// <summary>
/// 地图对象
/// </summary>
class GridObj  {
	
	public GameObject Object;
	private MeshRenderer[] meshRenders;
	
	public void Init(GameObject obj){
		this.Object = obj;
		//获取meshrenderer，用于复位颜色
		meshRenders = this.Object.GetComponentsInChildren<MeshRenderer>();
		//隐藏所有子物体
		for(int i=0;i<meshRenders.Length;i++)
            meshRenders[i].gameObject.SetActive(false);
	}

	/// <summary>
	/// Returns the array filled by Init, so it is null until Init has run.
	/// </summary>
	public MeshRenderer[] GetMeshs(){
		return meshRenders;
	}
}
