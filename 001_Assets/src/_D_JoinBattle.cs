/*
 * Non-fullscreen dialog with a blurred background that hands all planet-war content to the
 * `_PlanetWar_mod` built in `InitRef`. `OnShow` passes the world unit's info straight to that
 * module, so `InitRef` has to have run first.
 */
using UnityEngine.UI;

public class _D_JoinBattle : Dialog
{
    _PlanetWar_mod _warMod;

    protected override void InitRef()
    {
        BtnClose = this.FindButton("Main/BtnClose");
        _warMod = new _PlanetWar_mod();
        _warMod.Init(this,UI);
    }


    public override bool IsFullScreen()
    {
        return false;
    }

    public override bool NeedBlurBackground()
    {
        return true;
    }

    protected override void OnCreate()
    {
        
    }


    public void OnShow(P_WorldUnitInfo _info)
    {
        _warMod.SetPlanetInfo(_info);
    }
}
