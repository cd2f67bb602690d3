/*
 * Mark objects record what the current guide step is waiting for. They are stored in MissionUtils
 * through AddNewMark and looked up by their exact type with TryGetMark. The Check methods let UI
 * code ask whether a given button, slot or list item is the one the guide should point at. Several
 * marks work in two modes, and the constructor used decides which fields are -1 or 0 and so which
 * branch each Check takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class M_TechResearch : IntermediaData {
    public int _tid { get; private set; }

    public M_TechResearch(int tid) {
        _tid = tid;
    }
}

/// <summary>
/// Works either for one ship (shipId and type given, fleet -1) or for one fleet (ship and type -1).
/// </summary>
public class M_ShipSetAtk : IntermediaData {
    public int _shipId { get; private set; }
    private int _shipType;
    public int _fleetId { get; private set; }

    public M_ShipSetAtk(int shipId, int shipType) {
        _shipId = shipId;
        _shipType = shipType;
        _fleetId = -1;
    }

    public M_ShipSetAtk(int fleetId) {
        _shipId = -1;
        _shipType = -1;
        _fleetId = fleetId;
    }

    public bool CheckShipSetAtkBtn(int shipId) {
        return _shipId == shipId;
    }

    /// <summary>
    /// Fleet mode always returns false; in ship mode it matches any ship whose configured type
    /// equals the stored type, not just the same ship.
    /// </summary>
    public bool CheckShipChangeBtn(P_ShipInfo info) {
        if (_shipId == -1 || _fleetId != -1)
            return false;

        return Cfg.Ship.GetShipType(info.ship_id) == _shipType;
    }

    /// <summary>
    /// Ship mode accepts any fleet; fleet mode accepts only the stored fleet id.
    /// </summary>
    public bool CheckEmptyShipItem(int fleetId) {
        if (_fleetId == -1)
            return true;

        return fleetId == _fleetId;
    }
}

public class M_AutoBuild : IntermediaData {
    public M_AutoBuild() {
    }
}

public class M_ChargeSoldiers : IntermediaData {
    public M_ChargeSoldiers() {
    }
}


public class M_BuildingTeam : IntermediaData {
    public M_BuildingTeam() {
    }
}


public class M_SoldierEmploy : IntermediaData {
    public M_SoldierEmploy() {
    }
}


public class M_ShipDetail : IntermediaData {
    public int _shipId { get; private set; }

    public M_ShipDetail(int shipId) {
        _shipId = shipId;
    }
}


public class M_AtkRebel : IntermediaData {
    public int _mid { get; private set; }

    public M_AtkRebel(int mid) {
        _mid = mid;
    }
}

public class M_SweepRebel : IntermediaData {
    public int Mid { get; private set; }

    public M_SweepRebel(int mid) {
        Mid = mid;
    }
}


public class M_UpgradeEquip : IntermediaData {
    public int _slot {
        get; private set;
    }
    public EquipType _type {
        get; private set;
    }
    public int _model {
        get; private set;
    }
    public int _star {
        get; private set;
    }
    private int _shipId;
    private bool _isUnlock;
    /// <summary>
    /// Unlock mode: points at an equipment type and a slot, with model -1 and star 0.
    /// </summary>
    public M_UpgradeEquip(EquipType type, int slot) {
        _type = type;
        _slot = slot;
        _model = -1;
        _star = 0;
        _isUnlock = true;
    }
    /// <summary>
    /// Upgrade mode: points at equipment below a target model and star, optionally on a specific
    /// ship.
    /// </summary>
    public M_UpgradeEquip(int model, int star, EquipType type, int shipId) {
        _type = type;
        _slot = 0;
        _model = model;
        _star = star;
        _shipId = shipId;
        _isUnlock = false;
    }

    public bool CheckEquipSlot(EquipType eid, int slot, int model, int star) {
        if (_isUnlock) {
            return slot == _slot;
        } else {
            if (eid != _type) return false;
            // In upgrade mode a lower model matches whatever its star, and a higher model never
            // does. With target model 3, star 2: model 2 gives true, model 3 star 1 gives true,
            // model 3 star 2 gives false, model 4 gives false.
            if (model != _model) return model < _model;
            return star < _star;
        }
    }

    public bool CheckShipListItem(P_ShipInfo info) {
        if (_isUnlock) {
            if (Cfg.Equip.IsWeapon(_type)) {
                return Cfg.Ship.GetWeaponType(info.ship_id) == _type && !info.HasEquipType(_type);
            }
            else
                return !info.HasEquipType(_type) && !(info.ship_lv < _slot * 10);
        } else {
            // Upgrade mode matches only when a positive ship id was given and equals this ship.
            return _shipId > 0 && _shipId == info.ship_id;
        }
    }

    public bool CheckEquipPutOnButton(P_ShipEquip equip, int shipId) {
        if (_isUnlock) {
            return equip.e_id == _type;
        } else {
            if (_shipId > 0) {
                return _shipId == shipId;
            } else {
                // With no ship id, any equipment of the stored type whose model is at least the
                // target model qualifies.
                return equip.e_id == _type && !(equip.model < _model);
            }
        }
    }
}

public class M_SoldierEmploySpeedUp : IntermediaData {
    public M_SoldierEmploySpeedUp() {
    }
}

public class M_UpgradeBuildings : IntermediaData {
    public List<int> _buildingPos { get; private set; }
    public int _lv {
        get; private set;
    }
    /// <summary>
    /// The list is stored by reference, so the removals in OnClickUpgrade also change the caller's
    /// list.
    /// </summary>
    public M_UpgradeBuildings(List<int> poses, int lv) {
        _buildingPos = poses;
        _lv = lv;
    }

    /// <summary>
    /// Each click removes one listed position. Only when none are left does the mark call DoRemove;
    /// until then the dialogs are closed so the next building can be clicked. List.Remove drops
    /// only the first occurrence, so a duplicated position needs one click for each copy.
    /// </summary>
    public void OnClickUpgrade(int pos) {
        if (_buildingPos.Contains(pos)) {
            _buildingPos.Remove(pos);
        }

        if (_buildingPos.Count == 0) {
            DoRemove();
        } else {
            DialogManager.CloseAllDialog();
        }
    }
}

public class M_AtkPirate : IntermediaData {
    public int _landType { get; private set; }
    public int _lv { get; private set; }

    public M_AtkPirate(int lv) {
        _lv = lv;
        // The land type is always set to 201, whatever level is passed.
        _landType = 201;
    }
}

public class M_ReadMail : IntermediaData {
    public int _mailType { get; private set; }

    public M_ReadMail(int type) {
        _mailType = type;
    }
}

public class M_UpgradeSameBuilding : IntermediaData {
    public int _buildingPos { get; private set; }

    public M_UpgradeSameBuilding(int pos) {
        _buildingPos = pos;
    }
}

public class M_BranchMision : IntermediaData {
    public M_BranchMision() {
    }
}

public class M_CollectResource : IntermediaData {
    public M_CollectResource() {
    }
}

public class M_HarvestTech : IntermediaData {
    public int _tid { get; private set; }

    public M_HarvestTech(int tid) {
        _tid = tid;
    }
}


public class M_SpeedUpBuilding : IntermediaData {
    public int BuildingPos { get; private set; }
    public int Type { get; private set; }
    public M_SpeedUpBuilding(int buildingPos, int type) {
        BuildingPos = buildingPos;
        Type = type;
    }
}
public class M_ModifyShip : IntermediaData {
    public int ShipId { get; private set; }
    public int Model { get; private set; }
    public int Star { get; private set; }

    public M_ModifyShip(int shipId, int model, int star) {
        ShipId = shipId;
        Model = model;
        Star = star;
    }

    /// <summary>
    /// All three checks in this mark only compare ship ids; the model and star values are not used
    /// in them.
    /// </summary>
    public bool CheckShipListItem(P_ShipInfo info) {
        return ShipId == info.ship_id;
    }

    public bool CheckModifyEntryButton(P_ShipInfo info) {
        return ShipId == info.ship_id;
    }

    public bool CheckModifyConfirmButton(P_ShipInfo info) {
        return ShipId == info.ship_id;
    }
}

public class M_UpgradeShipLevel : IntermediaData {
    private int _shipId;
    private int _type;
    public M_UpgradeShipLevel(int shipId, int type) {
        _shipId = shipId;
        _type = type;
    }

    public bool CheckUpgradeUseButton(int type) {
        return _type == type;
    }

    public bool CheckShipListItem(P_ShipInfo info) {
        return info.ship_id == _shipId;
    }
}
