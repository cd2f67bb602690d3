/*
 * Each struct ties one UI element (a Button, or a Transform for the pirate model) to a guide
 * highlight. Check fetches the active mission mark of one or more types through
 * MissionUtils.TryGetMark and compares it with the values captured at construction; with no such
 * mark it returns false. AddEffect attaches an effect to the element's transform under a fixed id
 * unless one of that type and id is already there. RemoveEffect looks it up by the same type and
 * id and destroys it, so both methods must keep the type and id in step. Some AddEffect variants
 * also register a click callback that destroys the effect or hands the click on to the mark.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Highlights an equipment slot when the equip-upgrade mark accepts its equip type, slot index,
/// model and star; the four values are private and have no setters, so a slot with new contents
/// needs a new struct.
/// </summary>
public struct S_EquipSlot : IExposedObj
{
	private Button _btn;

	private EquipType _eid;

	private int _slot;

	private int _model;

	private int _star;

	public S_EquipSlot(Button btn, EquipType eid, int slot, int model, int star)
	{
		_btn = btn;
		_eid = eid;
		_slot = slot;
		_model = model;
		_star = star;
	}

	/// <summary>
	/// With no M_UpgradeEquip mark this returns false; otherwise the mark alone decides from the
	/// four stored values.
	/// </summary>
	public bool Check()
	{
		M_UpgradeEquip m_UpgradeEquip = MissionUtils.TryGetMark<M_UpgradeEquip>();
		if (m_UpgradeEquip != null)
		{
			return m_UpgradeEquip.CheckEquipSlot(_eid, _slot, _model, _star);
		}
		return false;
	}

	public void AddEffect()
	{
		// Looking the effect up first keeps repeated AddEffect calls from stacking a second effect
		// on the same transform with this id.
		if (EffectManager.FindEffect<EffectEquipSlot>(_btn.transform, 1012) == null)
		{
			new EffectEquipSlot(_btn.transform, 1012);
		}
	}

	public void RemoveEffect()
	{
		// Uses the same effect type and id as AddEffect; if the two drift apart the lookup returns
		// null and the highlight is left in place.
		EffectEquipSlot effectEquipSlot = EffectManager.FindEffect<EffectEquipSlot>(_btn.transform, 1012);
		if (effectEquipSlot != null)
		{
			effectEquipSlot.DestoryEffect();
		}
	}
}
/// <summary>
/// Highlights the button that puts a given equipment onto the ship with the stored id, as judged by
/// the equip-upgrade mark.
/// </summary>
public struct S_EquipPutOnButton : IExposedObj
{
	private Button _btn;

	private P_ShipEquip _equip;

	private int _shipId;

	public S_EquipPutOnButton(Button btn, P_ShipEquip equip, int shipId)
	{
		_btn = btn;
		_equip = equip;
		_shipId = shipId;
	}

	public bool Check()
	{
		M_UpgradeEquip m_UpgradeEquip = MissionUtils.TryGetMark<M_UpgradeEquip>();
		if (m_UpgradeEquip != null)
		{
			return m_UpgradeEquip.CheckEquipPutOnButton(_equip, _shipId);
		}
		return false;
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1038) == null)
		{
			new EffectDialogClickableSquare(_btn.transform, 1038, true);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickableSquare effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1038);
		if (effect != null)
		{
			effect.DestroyEffect();
		}
	}
}
/// <summary>
/// Highlights a ship entry in a list when any of three marks (equip upgrade, ship modify, ship
/// level upgrade) accepts the ship's info.
/// </summary>
public struct S_ShipListItem : IExposedObj
{
	private Button _btn;

	private P_ShipInfo _info;

	public S_ShipListItem(Button btn, P_ShipInfo info)
	{
		_btn = btn;
		_info = info;
	}

	public bool Check()
	{
		// All three marks are fetched up front, then asked in order; the first that returns true
		// wins and a missing mark counts as false. Example: with only M_UpgradeShipLevel active
		// and accepting the ship, the first two checks stay false and the third returns true.
		M_UpgradeEquip m_UpgradeEquip = MissionUtils.TryGetMark<M_UpgradeEquip>();
		M_ModifyShip m_ModifyShip = MissionUtils.TryGetMark<M_ModifyShip>();
		M_UpgradeShipLevel m_UpgradeShipLevel = MissionUtils.TryGetMark<M_UpgradeShipLevel>();
		bool result = false;
		if (m_UpgradeEquip != null)
		{
			result = m_UpgradeEquip.CheckShipListItem(_info);
		}
		if (result)
		{
			return true;
		}
		bool result2 = false;
		if (m_ModifyShip != null)
		{
			result2 = m_ModifyShip.CheckShipListItem(_info);
		}
		if (result2)
		{
			return true;
		}
		bool result3 = false;
		if (m_UpgradeShipLevel != null)
		{
			result3 = m_UpgradeShipLevel.CheckShipListItem(_info);
		}
		return result3;
	}

	public void AddEffect()
	{
		EffectDialogClickable effectDialogClickable = EffectManager.FindEffect<EffectDialogClickable>(_btn.transform, 1013);
		if (effectDialogClickable == null)
		{
			effectDialogClickable = new EffectDialogClickable(_btn.transform, 1013);
			// CoverPosition runs only for a newly created effect; an effect that was already there
			// keeps its position.
			effectDialogClickable.CoverPosition(Vector3.zero);
		}
		// The callback is assigned on every call, also when an existing effect was found.
		effectDialogClickable.SetClickCallback(delegate
		{
		});
	}

	public void RemoveEffect()
	{
		EffectDialogClickable effectDialogClickable = EffectManager.FindEffect<EffectDialogClickable>(_btn.transform, 1013);
		if (effectDialogClickable != null)
		{
			effectDialogClickable.DestoryEffect();
		}
	}
}
/// <summary>
/// Highlights the empty ship slot of the stored fleet when the ship-set-attack mark asks for it.
/// </summary>
public struct S_ShipListEmptyItem : IExposedObj
{
	private Button _btn;

	private int _fleetId;

	public S_ShipListEmptyItem(Button btn, int fleetId)
	{
		_btn = btn;
		_fleetId = fleetId;
	}

	public bool Check()
	{
		M_ShipSetAtk m_ShipSetAtk = MissionUtils.TryGetMark<M_ShipSetAtk>();
		if (m_ShipSetAtk == null)
		{
			return false;
		}
		return m_ShipSetAtk.CheckEmptyShipItem(_fleetId);
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectDialogClickable>(_btn.transform, 1017) == null)
		{
			EffectDialogClickable effectDialogClickable = new EffectDialogClickable(_btn.transform, 1017);
			effectDialogClickable.CoverPosition(Vector3.zero);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickable effectDialogClickable = EffectManager.FindEffect<EffectDialogClickable>(_btn.transform, 1017);
		if (effectDialogClickable != null)
		{
			effectDialogClickable.DestoryEffect();
		}
	}
}
/// <summary>
/// Needs no per-button data: Check is true whenever an M_SoldierEmploySpeedUp mark exists.
/// </summary>
public struct S_SolderEmploySpeedUpBtn : IExposedObj
{
	private Button _btn;

	public S_SolderEmploySpeedUpBtn(Button btn)
	{
		_btn = btn;
	}

	public bool Check()
	{
		M_SoldierEmploySpeedUp m_SoldierEmploySpeedUp = MissionUtils.TryGetMark<M_SoldierEmploySpeedUp>();
		if (m_SoldierEmploySpeedUp != null)
		{
			return true;
		}
		return false;
	}

	public void AddEffect()
	{
		EffectDialogClickableSquare effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1014);
		if (effect == null)
		{
			effect = new EffectDialogClickableSquare(_btn.transform, 1014, true);
		}
		// The lambda captures the local effect, not a field, because an anonymous method inside a
		// struct cannot use the struct's instance members; clicking removes the highlight.
		effect.SetClickCallback(delegate(int param)
		{
			effect.DestroyEffect();
		}, 0);
	}

	public void RemoveEffect()
	{
		EffectDialogClickableSquare effectDialogClickableSquare = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1014);
		if (effectDialogClickableSquare != null)
		{
			effectDialogClickableSquare.DestroyEffect();
		}
	}
}
/// <summary>
/// Same soldier speed-up mark as above, but only buttons created for ProduceType.Soldier pass.
/// </summary>
public struct S_SpeedUpDirectBtn : IExposedObj
{
	private Button _btn;

	private ProduceType _type;

	public S_SpeedUpDirectBtn(Button btn, ProduceType type)
	{
		_btn = btn;
		_type = type;
	}

	public bool Check()
	{
		// Example: with the mark active, a button built with ProduceType.Building returns false;
		// without the mark every type returns false.
		M_SoldierEmploySpeedUp m_SoldierEmploySpeedUp = MissionUtils.TryGetMark<M_SoldierEmploySpeedUp>();
		if (m_SoldierEmploySpeedUp != null)
		{
			return _type == ProduceType.Soldier;
		}
		return false;
	}

	public void AddEffect()
	{
		EffectDialogClickableRect effect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1025);
		if (effect == null)
		{
			effect = new EffectDialogClickableRect(_btn.transform, 1025, true);
		}
		effect.SetClickCallback(delegate(int param)
		{
			effect.DestroyEffect();
		}, 0);
	}

	public void RemoveEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1025);
		if (effectDialogClickableRect != null)
		{
			effectDialogClickableRect.DestroyEffect();
		}
	}
}
/// <summary>
/// Passes only for a building-type speed-up at the marked building position, and only when the
/// mark's Type is 1.
/// </summary>
public struct S_SpeedUp5MinBtn : IExposedObj
{
	private Button _btn;

	private ProduceType _type;

	private int _buildingPos;

	public S_SpeedUp5MinBtn(Button btn, ProduceType type, int buildingPos)
	{
		_btn = btn;
		_type = type;
		_buildingPos = buildingPos;
	}

	public bool Check()
	{
		// Example: mark at position 4 with Type 1 and this button built as (Building, 4) gives
		// true; the same button with a mark of Type 2 gives false, while S_BuildingSpeedUpButton
		// at position 4 would still pass.
		M_SpeedUpBuilding m_SpeedUpBuilding = MissionUtils.TryGetMark<M_SpeedUpBuilding>();
		if (m_SpeedUpBuilding != null)
		{
			if (_type == ProduceType.Building && m_SpeedUpBuilding.BuildingPos == _buildingPos)
			{
				return m_SpeedUpBuilding.Type == 1;
			}
			return false;
		}
		return false;
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1031) == null)
		{
			new EffectDialogClickableRect(_btn.transform, 1031, true);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1031);
		if (effectDialogClickableRect != null)
		{
			effectDialogClickableRect.DestroyEffect();
		}
	}
}
/// <summary>
/// Highlights the harvest button while the soldier speed-up mark is active; clicking it ends that
/// mark.
/// </summary>
public struct S_SolderEmployHarvestBtn : IExposedObj
{
	private Button _btn;

	public S_SolderEmployHarvestBtn(Button btn)
	{
		_btn = btn;
	}

	public bool Check()
	{
		M_SoldierEmploySpeedUp m_SoldierEmploySpeedUp = MissionUtils.TryGetMark<M_SoldierEmploySpeedUp>();
		if (m_SoldierEmploySpeedUp != null)
		{
			return true;
		}
		return false;
	}

	public void AddEffect()
	{
		EffectDialogClickableSquare effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1024);
		if (effect == null)
		{
			effect = new EffectDialogClickableSquare(_btn.transform, 1024, true);
		}
		// The mark is fetched again at click time because it may be gone by then; DoRemove runs
		// before the effect is destroyed, and the effect is destroyed even when no mark is found.
		effect.SetClickCallback(delegate(int param)
		{
			M_SoldierEmploySpeedUp m_SoldierEmploySpeedUp = MissionUtils.TryGetMark<M_SoldierEmploySpeedUp>();
			if (m_SoldierEmploySpeedUp != null)
			{
				m_SoldierEmploySpeedUp.DoRemove();
			}
			effect.DestroyEffect();
		}, 0);
	}

	public void RemoveEffect()
	{
		EffectDialogClickableSquare effectDialogClickableSquare = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1024);
		if (effectDialogClickableSquare != null)
		{
			effectDialogClickableSquare.DestroyEffect();
		}
	}
}
/// <summary>
/// Highlights a building's upgrade button; the position is public while the level is private.
/// </summary>
public struct S_BuildingUpgradeButton : IExposedObj
{
	private Button _btn;

	public int _buildingPos;

	private int _buildingLv;

	public S_BuildingUpgradeButton(Button btn, int buildingPos, int buildingLv)
	{
		_btn = btn;
		_buildingPos = buildingPos;
		_buildingLv = buildingLv;
	}

	public bool Check()
	{
		// An active M_UpgradeSameBuilding mark takes precedence and only compares positions,
		// ignoring level. Otherwise the button passes when its position is in the mark's list and
		// the mark's target level is above the building's. Example: list [3, 7], target 5, button
		// at 7 with level 4 gives true; the same button at level 5 gives false.
		M_UpgradeBuildings m_UpgradeBuildings = MissionUtils.TryGetMark<M_UpgradeBuildings>();
		M_UpgradeSameBuilding m_UpgradeSameBuilding = MissionUtils.TryGetMark<M_UpgradeSameBuilding>();
		if (m_UpgradeSameBuilding != null)
		{
			return m_UpgradeSameBuilding._buildingPos == _buildingPos;
		}
		if (m_UpgradeBuildings != null)
		{
			for (int i = 0; i < m_UpgradeBuildings._buildingPos.Count; i++)
			{
				int num = m_UpgradeBuildings._buildingPos[i];
				int lv = m_UpgradeBuildings._lv;
				if (num == _buildingPos && lv > _buildingLv)
				{
					return true;
				}
			}
			return false;
		}
		return false;
	}

	public void AddEffect()
	{
		EffectDialogClickableRect effect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1018);
		if (effect == null)
		{
			effect = new EffectDialogClickableRect(_btn.transform, 1018, true);
		}
		// The position reaches the callback as param because the struct's own fields are not
		// reachable from the lambda; it is handed on to OnClickUpgrade.
		effect.SetClickCallback(delegate(int param)
		{
			M_UpgradeBuildings m_UpgradeBuildings = MissionUtils.TryGetMark<M_UpgradeBuildings>();
			if (m_UpgradeBuildings != null)
			{
				// The effect is destroyed only while the upgrade mark still exists; a click after
				// the mark is gone leaves the highlight and upgrades nothing through this path.
				effect.DestroyEffect();
				m_UpgradeBuildings.OnClickUpgrade(param);
			}
		}, _buildingPos);
	}

	public void RemoveEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1018);
		if (effectDialogClickableRect != null)
		{
			effectDialogClickableRect.DestroyEffect();
		}
	}
}
/// <summary>
/// Highlights the world attack button when both the land type and the level match the pirate-attack
/// mark.
/// </summary>
public struct S_WorldAtkBtn : IExposedObj
{
	private Button _btn;

	private int _landType;

	private int _lv;

	public S_WorldAtkBtn(Button btn, int landType, int lv)
	{
		_btn = btn;
		_landType = landType;
		_lv = lv;
	}

	public bool Check()
	{
		M_AtkPirate m_AtkPirate = MissionUtils.TryGetMark<M_AtkPirate>();
		if (m_AtkPirate != null)
		{
			if (_landType == m_AtkPirate._landType)
			{
				return _lv == m_AtkPirate._lv;
			}
			return false;
		}
		return false;
	}

	public void AddEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1019);
		if (effectDialogClickableRect == null)
		{
			effectDialogClickableRect = new EffectDialogClickableRect(_btn.transform, 1019, true);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1019);
		if (effectDialogClickableRect != null)
		{
			effectDialogClickableRect.DestroyEffect();
		}
	}
}
/// <summary>
/// Highlights mail list entries whose type equals the mail type the read-mail mark asks for.
/// </summary>
public struct S_MailListItem : IExposedObj
{
	private Button _btn;

	private int _mtype;

	public S_MailListItem(Button btn, int mtype)
	{
		_btn = btn;
		_mtype = mtype;
	}

	public bool Check()
	{
		M_ReadMail m_ReadMail = MissionUtils.TryGetMark<M_ReadMail>();
		if (m_ReadMail != null)
		{
			return m_ReadMail._mailType == _mtype;
		}
		return false;
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectDialogClickable>(_btn.transform, 1020) == null)
		{
			new EffectDialogClickable(_btn.transform, 1020);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickable effectDialogClickable = EffectManager.FindEffect<EffectDialogClickable>(_btn.transform, 1020);
		if (effectDialogClickable != null)
		{
			effectDialogClickable.DestoryEffect();
		}
	}
}
/// <summary>
/// While a branch-mission mark is active, every entry whose mission config type is nonzero passes;
/// the stored mission id is not compared with the mark.
/// </summary>
public struct S_MissionListClickBtn : IExposedObj
{
	private Button _btn;

	private int _mid;

	public S_MissionListClickBtn(Button btn, int mid)
	{
		_btn = btn;
		_mid = mid;
	}

	public bool Check()
	{
		M_BranchMision m_BranchMision = MissionUtils.TryGetMark<M_BranchMision>();
		if (m_BranchMision != null)
		{
			return Cfg.Mission.GetMissionType(_mid) != 0;
		}
		return false;
	}

	public void AddEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1022);
		if (effectDialogClickableRect == null)
		{
			effectDialogClickableRect = new EffectDialogClickableRect(_btn.transform, 1022, true);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1022);
		if (effectDialogClickableRect != null)
		{
			effectDialogClickableRect.DestroyEffect();
		}
	}
}
/// <summary>
/// Upgrade button in the building list. It shares the same-building precedence with
/// S_BuildingUpgradeButton but needs the building's level to equal the mark's target level exactly.
/// </summary>
public struct S_BuildingListUpgradeBtn : IExposedObj
{
	private Button _btn;

	private int _buildingPos;

	private int _buildingLv;

	public S_BuildingListUpgradeBtn(Button btn, int pos, int lv)
	{
		_btn = btn;
		_buildingPos = pos;
		_buildingLv = lv;
	}

	public bool Check()
	{
		// Example: list [3, 7], target 5. A button at 7 with level 5 gives true, and one with
		// level 4 gives false, the reverse of the upgrade button above.
		M_UpgradeBuildings m_UpgradeBuildings = MissionUtils.TryGetMark<M_UpgradeBuildings>();
		M_UpgradeSameBuilding m_UpgradeSameBuilding = MissionUtils.TryGetMark<M_UpgradeSameBuilding>();
		if (m_UpgradeSameBuilding != null)
		{
			return m_UpgradeSameBuilding._buildingPos == _buildingPos;
		}
		if (m_UpgradeBuildings != null)
		{
			for (int i = 0; i < m_UpgradeBuildings._buildingPos.Count; i++)
			{
				int num = m_UpgradeBuildings._buildingPos[i];
				int lv = m_UpgradeBuildings._lv;
				if (num == _buildingPos && lv == _buildingLv)
				{
					return true;
				}
			}
			return false;
		}
		return false;
	}

	public void AddEffect()
	{
		EffectDialogClickableSquare effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1023);
		if (effect == null)
		{
			effect = new EffectDialogClickableSquare(_btn.transform, 1023, true);
		}
		// Like S_BuildingUpgradeButton, the position travels through param into OnClickUpgrade,
		// and the effect is destroyed only when the mark is still present.
		effect.SetClickCallback(delegate(int param)
		{
			M_UpgradeBuildings m_UpgradeBuildings = MissionUtils.TryGetMark<M_UpgradeBuildings>();
			if (m_UpgradeBuildings != null)
			{
				effect.DestroyEffect();
				m_UpgradeBuildings.OnClickUpgrade(param);
			}
		}, _buildingPos);
	}

	public void RemoveEffect()
	{
		EffectDialogClickableSquare effectDialogClickableSquare = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1023);
		if (effectDialogClickableSquare != null)
		{
			effectDialogClickableSquare.DestroyEffect();
		}
	}
}
/// <summary>
/// Marks a pirate model in the world under a Transform rather than a Button, using
/// EffectClickableWorld. Only the mark's level is compared, not the land type.
/// </summary>
public struct S_PirateModel : IExposedObj
{
	private Transform _parent;

	private int _landLv;

	public S_PirateModel(Transform parent, int landLv)
	{
		_parent = parent;
		_landLv = landLv;
	}

	public bool Check()
	{
		M_AtkPirate m_AtkPirate = MissionUtils.TryGetMark<M_AtkPirate>();
		if (m_AtkPirate != null)
		{
			return m_AtkPirate._lv == _landLv;
		}
		return false;
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectClickableWorld>(_parent, 1026) == null)
		{
			new EffectClickableWorld(_parent, 1026);
		}
	}

	public void RemoveEffect()
	{
		EffectClickableWorld effectClickableWorld = EffectManager.FindEffect<EffectClickableWorld>(_parent, 1026);
		if (effectClickableWorld != null)
		{
			effectClickableWorld.DestoryEffect();
		}
	}
}
/// <summary>
/// Highlights the collect button whenever a collect-resource mark exists.
/// </summary>
public struct S_CollectResBtn : IExposedObj
{
	private Button _btn;

	public S_CollectResBtn(Button btn)
	{
		_btn = btn;
	}

	public bool Check()
	{
		M_CollectResource m_CollectResource = MissionUtils.TryGetMark<M_CollectResource>();
		if (m_CollectResource != null)
		{
			return true;
		}
		return false;
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1027) == null)
		{
			new EffectDialogClickableRect(_btn.transform, 1027, true);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1027);
		if (effectDialogClickableRect != null)
		{
			effectDialogClickableRect.DestroyEffect();
		}
	}
}
/// <summary>
/// Highlights the harvest button of the tech whose id equals the one named by the harvest-tech
/// mark.
/// </summary>
public struct S_HarvestTechBtn : IExposedObj
{
	private Button _btn;

	private int _tid;

	public S_HarvestTechBtn(Button btn, int tid)
	{
		_btn = btn;
		_tid = tid;
	}

	public bool Check()
	{
		M_HarvestTech m_HarvestTech = MissionUtils.TryGetMark<M_HarvestTech>();
		if (m_HarvestTech != null)
		{
			return m_HarvestTech._tid == _tid;
		}
		return false;
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1028) == null)
		{
			new EffectDialogClickableSquare(_btn.transform, 1028, true);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickableSquare effectDialogClickableSquare = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1028);
		if (effectDialogClickableSquare != null)
		{
			effectDialogClickableSquare.DestroyEffect();
		}
	}
}
/// <summary>
/// Passes on building position alone; unlike S_SpeedUp5MinBtn, neither the produce type nor the
/// mark's Type is checked.
/// </summary>
public struct S_BuildingSpeedUpButton : IExposedObj
{
	private Button _btn;

	private int _buildingPos;

	public S_BuildingSpeedUpButton(Button btn, int buildingPos)
	{
		_btn = btn;
		_buildingPos = buildingPos;
	}

	public bool Check()
	{
		M_SpeedUpBuilding m_SpeedUpBuilding = MissionUtils.TryGetMark<M_SpeedUpBuilding>();
		if (m_SpeedUpBuilding != null)
		{
			return m_SpeedUpBuilding.BuildingPos == _buildingPos;
		}
		return false;
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1030) == null)
		{
			new EffectDialogClickableRect(_btn.transform, 1030, true);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1030);
		if (effectDialogClickableRect != null)
		{
			effectDialogClickableRect.DestroyEffect();
		}
	}
}
/// <summary>
/// Highlights the button whenever a rebel-attack mark exists; G_SweepRebel also destroys effects
/// tagged with this button's effect id, 1033.
/// </summary>
public struct S_Rebel5TimesButton : IExposedObj
{
	private Button _btn;

	public S_Rebel5TimesButton(Button btn)
	{
		_btn = btn;
	}

	public bool Check()
	{
		M_AtkRebel m_AtkRebel = MissionUtils.TryGetMark<M_AtkRebel>();
		return m_AtkRebel != null;
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1033) == null)
		{
			new EffectDialogClickableRect(_btn.transform, 1033, true);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickableRect effect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1033);
		if (effect != null)
		{
			effect.DestroyEffect();
		}
	}
}
/// <summary>
/// Highlights the modify-entry button for a ship that the ship-modify mark accepts.
/// </summary>
public struct S_ModifyEntryButton : IExposedObj
{
	private Button _btn;

	private P_ShipInfo _info;

	public S_ModifyEntryButton(Button btn, P_ShipInfo info)
	{
		_btn = btn;
		_info = info;
	}

	public bool Check()
	{
		M_ModifyShip m_ModifyShip = MissionUtils.TryGetMark<M_ModifyShip>();
		if (m_ModifyShip != null)
		{
			return m_ModifyShip.CheckModifyEntryButton(_info);
		}
		return false;
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1034) == null)
		{
			new EffectDialogClickableRect(_btn.transform, 1034, true);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1034);
		if (effectDialogClickableRect != null)
		{
			effectDialogClickableRect.DestroyEffect();
		}
	}
}
/// <summary>
/// Highlights the modify-confirm button for a ship that the ship-modify mark accepts.
/// </summary>
public struct S_ModifyConfirmButton : IExposedObj
{
	private Button _btn;

	private P_ShipInfo _info;

	public S_ModifyConfirmButton(Button btn, P_ShipInfo info)
	{
		_btn = btn;
		_info = info;
	}

	public bool Check()
	{
		M_ModifyShip m_ModifyShip = MissionUtils.TryGetMark<M_ModifyShip>();
		if (m_ModifyShip != null)
		{
			return m_ModifyShip.CheckModifyConfirmButton(_info);
		}
		return false;
	}

	public void AddEffect()
	{
		if (EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1037) == null)
		{
			new EffectDialogClickableRect(_btn.transform, 1037, true);
		}
	}

	public void RemoveEffect()
	{
		EffectDialogClickableRect effectDialogClickableRect = EffectManager.FindEffect<EffectDialogClickableRect>(_btn.transform, 1037);
		if (effectDialogClickableRect != null)
		{
			effectDialogClickableRect.DestroyEffect();
		}
	}
}
/// <summary>
/// Highlights the item-use button of the ship level upgrade for the stored item and type.
/// </summary>
public struct S_UpgradeShipUseButton : IExposedObj
{
	private Button _btn;

	private int _itemid;

	private int _type;

	public S_UpgradeShipUseButton(Button btn, int itemid, int type)
	{
		_btn = btn;
		_itemid = itemid;
		_type = type;
	}

	public bool Check()
	{
		// An item with a count of zero or less fails before any mark is consulted, so nothing is
		// highlighted for an item the bag lacks.
		if (Uinfo.Instance.Bag.GetItemCount(_itemid) <= 0)
		{
			return false;
		}
		M_UpgradeShipLevel m_UpgradeShipLevel = MissionUtils.TryGetMark<M_UpgradeShipLevel>();
		if (m_UpgradeShipLevel != null)
		{
			return m_UpgradeShipLevel.CheckUpgradeUseButton(_type);
		}
		return false;
	}

	public void AddEffect()
	{
		EffectDialogClickableSquare effect = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1036);
		if (effect == null)
		{
			effect = new EffectDialogClickableSquare(_btn.transform, 1036, true);
		}
		effect.SetClickCallback(delegate(int param)
		{
			effect.DestroyEffect();
		}, 0);
	}

	public void RemoveEffect()
	{
		EffectDialogClickableSquare effectDialogClickableSquare = EffectManager.FindEffect<EffectDialogClickableSquare>(_btn.transform, 1036);
		if (effectDialogClickableSquare != null)
		{
			effectDialogClickableSquare.DestroyEffect();
		}
	}
}
