/*
 * Decides, for each kind of guided UI button, whether it should carry a highlight effect right
 * now, and adds or removes that effect. Each S_ struct wraps a Button plus the data its Check
 * needs and consults a mission mark through MissionUtils.TryGetMark. Each also uses a fixed tag
 * between 1001 and 1010, so FindEffect can tell its effect apart from others on the same
 * transform. Expose calls Check and then AddEffect or RemoveEffect. AddEffect looks the effect up
 * first, so repeated Expose calls reuse one effect rather than stacking new ones.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public static class ExposedUI
{
    public static void Expose(IExposedObj obj)
    {
        // Both branches can be repeated: AddEffect reuses a found effect, and RemoveEffect does
        // nothing when none is found.
        if (obj.Check())
        {
            obj.AddEffect();
        }
        else
        {
            obj.RemoveEffect();
        }
    }
}

public struct S_ResearchItemBtn : IExposedObj
{
    private int _tid;
    private Button _btn;

    public S_ResearchItemBtn(Button btn, int tid)
    {
        _btn = btn;
        _tid = tid;
    }

    public bool Check()
    {
        var mark = MissionUtils.TryGetMark<M_TechResearch>();
        // Highlights only the research item whose id matches the one the current tech research
        // mark holds.
        if (mark != null && mark._tid == _tid)
        {
            return true;
        }
        return false;
    }

    public void AddEffect()
    {
        // Tag 1001 is shared by every research item, but the lookup also matches the button's
        // transform, so each item gets its own effect.
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1001);
        if (effect == null)
            effect = new EffectDialogClickableSquare(_btn.transform, 1001);
    }
    
    public void RemoveEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1001);
        if (effect != null)
            effect.DestroyEffect();
    }
}

public struct S_ShipSetAtkBtn : IExposedObj
{
    private int _shipId;
    private Button _btn;

    public S_ShipSetAtkBtn(Button btn, int shipId)
    {
        _btn = btn;
        _shipId = shipId;
    }

    public bool Check()
    {
        var mark = MissionUtils.TryGetMark<M_ShipSetAtk>();
        // Which ship qualifies is decided entirely by the mark's CheckShipSetAtkBtn.
        return mark != null && mark.CheckShipSetAtkBtn(_shipId);
    }

    public void AddEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1002);
        if (effect == null)
            effect = new EffectDialogClickableSquare(_btn.transform, 1002);
    }

    public void RemoveEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1002);
        if (effect != null)
            effect.DestroyEffect();
    }
}

public struct S_ShipChangeBtn : IExposedObj
{
    private Button _btn;
    private int _freeSlots;
    private P_ShipInfo _info;

    public S_ShipChangeBtn(Button btn, int freeSlots, P_ShipInfo info)
    {
        _btn = btn;
        _freeSlots = freeSlots;
        _info = info;
    }

    public bool Check()
    {
        if (_freeSlots > 0)
        {// 舰队有空船位直接出战
            return false;
        }
        // Only when there is no free slot can the change button get the highlight, and then only
        // if the mark accepts this ship's info.
        var mark = MissionUtils.TryGetMark<M_ShipSetAtk>();
        return mark != null && mark.CheckShipChangeBtn(_info);
    }

    public void AddEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1003);
        if (effect == null)
            effect = new EffectDialogClickableSquare(_btn.transform, 1003);
    }

    public void RemoveEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1003);
        if (effect != null)
            effect.DestroyEffect();
    }
}

public struct S_ShipChargeBtn : IExposedObj
{
    private Button _btn;
    private bool _hpFull;

    public S_ShipChargeBtn(Button btn, bool hpFull)
    {
        _btn = btn;
        _hpFull = hpFull;
    }

    public bool Check()
    {
        var mark = MissionUtils.TryGetMark<M_ChargeSoldiers>();
        // The charge button lights up for any ship whose HP is not full while the charge mission
        // mark exists; the ship itself is not checked against the mark.
        return mark != null && !_hpFull;
    }

    public void AddEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1004);
        if (effect == null)
            effect = new EffectDialogClickableSquare(_btn.transform, 1004);
    }

    public void RemoveEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1004);
        if (effect != null)
            effect.DestroyEffect();
    }
}

public struct S_AutoBuildBtn : IExposedObj
{
    private Button _btn;

    public S_AutoBuildBtn(Button btn)
    {
        _btn = btn;
    }

    public bool Check()
    {
        var mark = MissionUtils.TryGetMark<M_AutoBuild>();
        if (mark != null)
        {
            return true;
        }
        return false;
    }

    public void AddEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableWithArrow>(_btn.transform, 1005);
        if (effect == null)
        {
            effect = new EffectDialogClickableWithArrow(_btn.transform, 1005);
            // The scale override is applied only when the effect is first created, so a reused
            // effect keeps whatever scale it already has.
            effect.CoverScale(new Vector3(.8f, .8f, .8f));
        }
    }

    public void RemoveEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableWithArrow>(_btn.transform, 1005);
        if (effect != null)
            effect.DestoryEffect();
    }
}

public struct S_BuildingTeamBtn : IExposedObj
{
    private Button _btn;

    public S_BuildingTeamBtn(Button btn)
    {
        _btn = btn;
    }

    public bool Check()
    {
        var mark = MissionUtils.TryGetMark<M_BuildingTeam>();
        if (mark != null)
        {
            return true;
        }
        return false;
    }

    public void AddEffect()
    {
        // Unlike the other buttons, this one shows and hides a RectBtnEffect instead of destroying
        // it, so the object survives RemoveEffect and is found again here.
        var effect = EffectManager.FindEffect<RectBtnEffect>(_btn.transform, 1006);
        if (effect != null)
        {
            effect.ShowEffect();
        }
        else
        {
            effect = new RectBtnEffect(_btn.transform, 12, 1006);
        }
    }

    public void RemoveEffect()
    {
        var effect = EffectManager.FindEffect<RectBtnEffect>(_btn.transform, 1006);
        if (effect != null)
            effect.HideEffect();
    }
}

public struct S_SolderEmployBtn : IExposedObj
{
    private Button _btn;

    public S_SolderEmployBtn(Button btn)
    {
        _btn = btn;
    }

    public bool Check()
    {
        var mark = MissionUtils.TryGetMark<M_SoldierEmploy>();
        if (mark != null)
        {
            return true;
        }
        return false;
    }

    public void AddEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1007);
        if (effect == null)
            effect = new EffectDialogClickableSquare(_btn.transform, 1007);
        // The callback is reassigned on every AddEffect, even for a reused effect. Clicking
        // destroys the highlight and calls DoRemove on the soldier-employ mark if it still exists.
        effect.SetClickCallback((int param) =>
        {
            effect.DestroyEffect();
            var mark = MissionUtils.TryGetMark<M_SoldierEmploy>();
            if (mark != null)
            {
                mark.DoRemove();
            }
        });
    }

    public void RemoveEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1007);
        if (effect != null)
            effect.DestroyEffect();
    }
}

public struct S_RebelItemBtn : IExposedObj
{
    private Button _btn;
    private int _mid;
    private int _next_mid;

    public S_RebelItemBtn(Button btn, int mid, int next_mid)
    {
        _btn = btn;
        _mid = mid;
        _next_mid = next_mid;
    }

    public bool Check()
    {
        var mark = MissionUtils.TryGetMark<M_AtkRebel>();
        if (mark != null)
        {
            // compareMid is the smaller of _next_mid and the mark's _mid. With mark _mid 7, an
            // item with _mid 7 and _next_mid 8 gets 7 and is highlighted; an item with _mid 6 and
            // _next_mid 7 gets 7 and is not.
            var compareMid = _next_mid > mark._mid ? mark._mid : _next_mid;
            return _mid == compareMid;
        }
        return false;
    }

    public void AddEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableWithArrow>(_btn.transform, 1010);
        if (effect == null)
            effect = new EffectDialogClickableWithArrow(_btn.transform, 1010);
        // Clicking removes only the arrow effect; the mission mark is left alone here.
        effect.SetClickCallback(() =>
        {
            effect.DestoryEffect();
        });
    }

    public void RemoveEffect()
    {
        var effect = EffectManager.FindEffect<EffectDialogClickableWithArrow>(_btn.transform, 1010);
        if (effect != null)
            effect.DestoryEffect();
    }
}
