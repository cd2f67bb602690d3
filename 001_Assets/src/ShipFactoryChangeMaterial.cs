/*
 * Switches the ship yard mesh between lit and dark material pairs. When loading finishes, it picks
 * lit or dark depending on whether the ship yard is active, and a later activation event for the
 * ship yard switches it to lit.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipFactoryChangeMaterial : JDBehaviour
{
    private Material _mat1;
    private Material _mat2;
    private Material _mat1_dark;
    private Material _mat2_dark;
    private MeshRenderer _shipFactory;

    public override void Awake()
    {
        _mat1 = JDResources.Load<Material>("mat_city_zhanjiangongchang1");
        _mat2 = JDResources.Load<Material>("mat_city_zhanjiangongchang2");

        _mat1_dark = JDResources.Load<Material>("mat_city_zhanjiangongchang1_dark");
        _mat2_dark = JDResources.Load<Material>("mat_city_zhanjiangongchang2_dark");
        _shipFactory = transform.Find<MeshRenderer>("PFB_CITY_zhanjiangongchang/mesh_city_zhanjiangongchang");
        EventCenter.Instance.LoadingFinish.AddListener(() =>
        {
            if (Uinfo.Instance.Building.IsBuildingActive(BuildingTypes.ShipYard))
            {
                SetLight();
            }
            else
            {
                SetDark();
            }
        });
        EventCenter.Instance.OnBuildingActive.AddListener((buildingPos) =>
        {
            if (buildingPos == BuildingTypes.ShipYard)
            {
                SetLight();
            }
        });
    }


    private void SetLight()
    {
        // Skipped when the renderer or either material failed to load; materials are assigned in
        // slot order with the second material first.
        if (_shipFactory == null || _mat1 == null || _mat2 == null) return;
        _shipFactory.materials = new[] { _mat2, _mat1 };
    }

    private void SetDark()
    {
        if (_shipFactory == null || _mat1_dark == null || _mat2_dark == null) return;
        _shipFactory.materials = new[] { _mat2_dark, _mat1_dark };
    }
}
