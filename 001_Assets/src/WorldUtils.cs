/*
 * Collects world-map helpers behind the lazily created singleton Inst: base relocation requests,
 * planet and state icon lookups, item-string parsing, travel-time and energy formulas, and
 * countdown text. Instance fields cache server values, namely the map step and pirate win level
 * refreshed by RPC, and the target and previous castle ids of a base warp in progress. BaseWarp
 * needs SetDG to have supplied a Transform first, because its delayed completion tweens that
 * Transform. Most results arrive in callbacks from Rpc replies, which then update Uinfo, broadcast
 * EventCenter events or show messages.
 */
#define  FORCE_DEBUG
using System.Collections.Generic;
using UnityEngine;
using System;
using LitJson;
using UnityEngine.UI;
using DG.Tweening;

public class WorldUtils
{
	/// <summary>
	/// Tweened only as a timer inside BaseWarp; it is set through SetDG.
	/// </summary>
	private Transform _dgRoot;

	/// <summary>
	/// Target and previous castle ids of a warp in progress. Both read 0 until a reset sets them to
	/// -1.
	/// </summary>
	private int _nextBasePos;
	private int _warpBasePos;

	public void SetDG(Transform a)
	{
		this._dgRoot = a;
	}

	public int GetNextBasePos()
	{
		return this._nextBasePos;
	}

	public void ResetNextBasePos()
	{
		this._nextBasePos = -1;
		this.ResetWarpBasePos();
	}

	public int GetWarpBasePos()
	{
		return this._warpBasePos;
	}

	public void ResetWarpBasePos()
	{
		this._warpBasePos = -1;
	}

	/// <summary>
	/// Runs once the server has accepted the move. It stores the new castle id, broadcasts
	/// MovePlanet from the old id to the new one, reports the new coordinates, then charges either
	/// the gold price (for BUY_USE) or one unit of the item.
	/// </summary>
	private void CallBaseWarpDone(int oriPos, int cid, int useItem, SelectUseItem type, int price)
	{
		Uinfo.Instance.Player.Info.castle_id = cid;
		EventCenter.Instance.MovePlanet.Broadcast(oriPos, cid);
		Vector2 vector = WorldPositionCul.PlanetId_to_WorldPos(cid);
		MessageManager.Show(string.Format(Lang.Get("已将主星迁移至: ") + vector.x + "," + vector.y, new object[0]), new object[0]);

		if (type == SelectUseItem.BUY_USE)
		{
			Uinfo.Instance.Player.AddGold(-price);
		}
		else
		{
			Uinfo.Instance.AddItem(useItem, -1, false);
		}
	}

	/// <summary>
	/// Refuses while a player fleet action exists. Otherwise it opens the relocation prop dialog
	/// for targetId, and the dialog callback sends moveCastle with a mode pair and the target
	/// coordinates.
	/// </summary>
	public void BaseWarp(int targetId = 0)
	{
		bool flag = WorldFleetInfo.Inst.GetPlayerFleetActionS() != null;
		if (flag)
		{
			Alert.Ok(Lang.Get("舰队出征中，无法迁移基地"));
		}
		else
		{
			DialogManager.Show<_D_BuyProp>().SetPlanet(targetId).OnShow_2(PropType.BaseMigration, delegate(int useItem, SelectUseItem type, int price)
			{
				int cid = targetId;
				Vector2 vector = WorldPositionCul.PlanetId_to_WorldPos(cid);
				// Builds the mode pair [n, m]. m is 1 for BUY_USE and 2 otherwise, and n comes
				// from the item: 11000 gives 0, 11001 gives 1, 11002 gives 2, and 12004 gives n=2
				// with m forced to 3. Any other item leaves n=0. For example, 11001 used from the
				// bag sends [1, 2, x, y].
				int n = 0;
				int m;
				if (type == SelectUseItem.BUY_USE)
				{
					m = 1;
				}
				else
				{
					m = 2;
				}
				int i = useItem;
				if (i != 11000)
				{
					if (i != 11001)
					{
						if (i != 11002)
						{
							if (i == 12004)
							{
								n = 2;
								m = 3;
							}
						}
						else
						{
							n = 2;
						}
					}
					else
					{
						n = 1;
					}
				}
				else
				{
					n = 0;
				}
				int oriPos = Uinfo.Instance.Player.Info.castle_id;
				float time = Time.time;
				// Both positions are recorded before the request goes out, so readers see the
				// intended target while the reply is pending.
				this._nextBasePos = cid;
				this._warpBasePos = Uinfo.Instance.Player.Info.castle_id;
				Rpc.Send("moveCastle", Json.ToJsonString(new object[]
				{
					n,
					m,
					(int)vector.x,
					(int)vector.y
				}), delegate(JsonData data)
				{
					if ((int)data[0] == 1)
					{
						// The server returns the castle id it actually used in data[2]. That id
						// replaces the requested one for both _nextBasePos and the completion
						// call.
						cid = (int)data[2];
						this._nextBasePos = cid;
						// Pads the transition to at least 1.15 s after the dialog callback. A
						// reply after 0.4 s leaves 0.75 s, so completion waits for a scale tween
						// of that length. A slower reply completes at once.
						time = 1.15f - (Time.time - time);
						if (time > 0f)
						{
							ShortcutExtensions.DOScaleX(this._dgRoot, 1f, time).OnComplete(delegate
							{
								this.CallBaseWarpDone(oriPos, cid, useItem, type, price);
							});
						}
						else
						{
							this.CallBaseWarpDone(oriPos, cid, useItem, type, price);
						}
						// Picks one of two localized messages: the "used" text if the bag still
						// holds the item, otherwise the "bought and used" text with a count of 1.
						long itemCount = Uinfo.Instance.Bag.GetItemCount(useItem);
						if (itemCount > 0L)
						{
							MessageManager.Show(Lang.Get("使用{0}成功"), new object[]
							{
								Cfg.Item.GetItemName(useItem)
							});
						}
						else
						{
							MessageManager.Show(Lang.Get("购买  {0}x{1} ,并成功使用"), new object[]
							{
								Cfg.Item.GetItemName(useItem),
								1
							});
						}
					}
					else
					{
						Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
					}
				}, true, false, 0);
			});
		}
	}

	/// <summary>
	/// Returns six neighbouring ids using offsets of ±1, ±1000 and the diagonals +999 and -999. For
	/// example, 1005005 gives 1005004 (index 0 holds 1006004), then 1005004, 1004005, 1004006,
	/// 1005006, 1006005.
	/// </summary>
	public static int[] GetBorderPos(int planet_id)
	{
		int[] array = new int[6];
		array[0] = planet_id + 1000 - 1;
		array[1] = planet_id - 1;
		array[2] = planet_id - 1000;
		array[3] = planet_id - 1000 + 1;
		array[4] = planet_id + 1;
		array[5] = planet_id + 1000;
		return array;
	}

	public static void MoveToRandomPirate()
	{
		// Moves the map camera target only when a pirate was found; a null result does nothing.
		Uinfo.Instance.MapSearch.GetNextPiratePos(delegate(P_WorldUnitInfo_sim info)
		{
			bool flag = info != null;
			if (flag)
			{
				WorldTrigger.Inst.SetNextTargetPos(info.planet_id);
			}
		}, false);
	}

	public static void MoveBaseToNextGalaxy()
	{
		_AlertYesNo _aYesNo = Alert.YesNo(Lang.Get("将基地迁移至新的星区"));
		// Closes the confirmation first, then sends the request with touch blocking. The reply's
		// planet id becomes the next map target.
		_aYesNo.SetYesCallback(delegate
		{
			_aYesNo.Close();
			Rpc.SendWithTouchBlocking<int>("moveToMiddleFree", null, delegate(int new_planet_id)
			{
				WorldTrigger.Inst.SetNextTargetPos(new_planet_id);
			});
		});
	}

	public static void MoveBaseToCenterArea()
	{
		_AlertYesNo _aYesNo = Alert.YesNo(Lang.Get("将基地迁移至中心区域"));
		_aYesNo.SetYesCallback(delegate
		{
			_aYesNo.Close();
			Rpc.SendWithTouchBlocking<int>("moveToCenterFree", null, delegate(int new_planet_id)
			{
				WorldTrigger.Inst.SetNextTargetPos(new_planet_id);
				EventCenter.Instance.BaseWarp_CenterArea.Broadcast();
			});
		});
	}

	/// <summary>
	/// Falls back to Button/btn_37 when no sprite is passed, and resets the label text to opaque
	/// white.
	/// </summary>
	public static void SetAtkButtonSprite(Button b, bool enableAttack, Sprite bDefault = null)
	{
		bool flag2 = bDefault == null;
		if (flag2)
		{
			bDefault = JDResources.Load<Sprite>("Button/btn_37");
		}
		b.image.sprite = bDefault;
		b.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f);
	}

	private int _mapStep;

	/// <summary>
	/// Map step at which resource planets unlock, as checked by CheckUnlockResPlanet.
	/// </summary>
	private static readonly int _step_OpenResPlanet = 50;

	public void RefreshMapStep(Action<int> callback)
	{
		Rpc.Send<int>("getMapStep", null, delegate(int step)
		{
			// Keeps the previous step so that WorldStepChanged fires only on a real change to a
			// non-zero step. The callback receives the new step before that broadcast.
			int mapStep = this._mapStep;
			this._mapStep = step;
			bool flag = callback != null;
			if (flag)
			{
				callback(this._mapStep);
			}
			bool flag2 = mapStep != this._mapStep && this._mapStep != 0;
			if (flag2)
			{
				EventCenter.Instance.WorldStepChanged.Broadcast(this._mapStep);
			}
		}, true, false, 0);
	}

	public int GetMapStep()
	{
		return this._mapStep;
	}

	public bool CheckUnlockResPlanet()
	{
		return this._mapStep >= WorldUtils._step_OpenResPlanet;
	}

	private int _pirateWinLv;

	public void RefreshPirateWinLv()
	{
		this.RefreshPirateWinLv(delegate(int data)
		{
		});
	}

	public void RefreshPirateWinLv(Action<int> callback)
	{
		// Invokes callback without a null check, so callers must pass one. The parameterless
		// overload supplies an empty delegate.
		Rpc.Send<int>("getWildBattleWinLv", null, delegate(int data)
		{
			this._pirateWinLv = data;
			callback(this.GetEnableAttackPritateLv());
		}, true, false, 0);
	}

	public int GetEnableAttackPritateLv()
	{
		// The next level above the cached win level, so a win level of 4 allows level 5.
		return this._pirateWinLv + 1;
	}

	public void UpdateFleetBattleship()
	{
		// Refreshes the ship yard, then redraws the fleet dialog only if one is currently open.
		Uinfo.Instance.ShipYard.Refresh(delegate
		{
			_D_Fleet instanceOfDialog = DialogManager.GetInstanceOfDialog<_D_Fleet>();
			bool flag = instanceOfDialog != null;
			if (flag)
			{
				instanceOfDialog.Refresh();
			}
		});
	}

	public static Sprite GetPlanetIcon(P_WorldUnitInfo _planet)
	{
		return WorldUtils.GetPlanetIcon(_planet.land_type, _planet.land_lv, _planet.state, _planet.planet_id);
	}

	public static Sprite GetPlanetIcon(P_WorldUnitInfo_sim _planet)
	{
		return WorldUtils.GetPlanetIcon(_planet.land_type, _planet.land_lv, _planet.ustate, _planet.planet_id);
	}

	private static string GetNpcPlanetIconPath(int land_type, int land_lv, int state, int planet_id)
	{
		// Clamps the level to 1..20 before the detailed NPC type lookup. A level of 0 is treated
		// as 1 and a level of 25 as 20.
		land_lv = Mathf.Max(1, Mathf.Min(20, land_lv));
		PlanetType npcPlanetType_Detail = PlanetTypeID.GetNpcPlanetType_Detail(land_type, land_lv);
		string text = " ";
		int areaIndex = WorldPositionCul.GetAreaIndex(planet_id);
		switch (npcPlanetType_Detail)
		{
			case PlanetType.NPC_Ying:
				text = "World/PlanetIcon/staricons_01";
				break;
			case PlanetType.NPC_Xian:
				text = "World/PlanetIcon/staricons_02";
				break;
			case PlanetType.NPC_Jun:
				{
					// All four remainders give staricons_03, so the area index does not change
					// this result.
					int num = areaIndex % 4;
					switch (num)
					{
						case 0:
							text = "World/PlanetIcon/staricons_03";
							break;
						case 1:
							text = "World/PlanetIcon/staricons_03";
							break;
						case 2:
							text = "World/PlanetIcon/staricons_03";
							break;
						case 3:
							text = "World/PlanetIcon/staricons_03";
							break;
					}
					break;
				}
			case PlanetType.NPC_JingyingJun:
				text = "World/PlanetIcon/staricons_04";
				break;
			case PlanetType.NPC_Fu:
				text = "World/PlanetIcon/staricons_05";
				break;
			// Only the eight listed area indexes give staricons_06. Any other area leaves text as
			// the initial single space.
			case PlanetType.NPC_Zhou:
				{
					int num = areaIndex;
					switch (num)
					{
						case 7:
							text = "World/PlanetIcon/staricons_06";
							break;
						case 11:
							text = "World/PlanetIcon/staricons_06";
							break;
						case 13:
							text = "World/PlanetIcon/staricons_06";
							break;
						case 17:
							text = "World/PlanetIcon/staricons_06";
							break;
						case 6:
							text = "World/PlanetIcon/staricons_06";
							break;
						case 8:
							text = "World/PlanetIcon/staricons_06";
							break;
						case 16:
							text = "World/PlanetIcon/staricons_06";
							break;
						case 18:
							text = "World/PlanetIcon/staricons_06";
							break;
					}
					break;
				}
			case PlanetType.NPC_Ming:
				text = "World/PlanetIcon/staricons_07";
				break;
			// Every state value, including the default, gives staricons_07.
			case PlanetType.NPC_Du:
				{
					int num = state;
					switch (num)
					{
						case 1:
							text = "World/PlanetIcon/staricons_07";
							break;
						case 2:
							text = "World/PlanetIcon/staricons_07";
							break;
						case 3:
							text = "World/PlanetIcon/staricons_07";
							break;
						default:
							text = "World/PlanetIcon/staricons_07";
							break;
					}
					break;
				}
			case PlanetType.NPC_Huang:
				text = "World/PlanetIcon/staricons_09";
				break;
			default:
				text = "World/PlanetIcon/staricons_01";
				break;
		}
		JDDebug.Dump(text, "");
		return text;
	}

	public static Sprite GetPlanetIcon(int land_type, int land_lv, int state, int planet_id)
	{
		string iconPath = "World/PlanetIcon/staricons_01";
		// Undefined, GREAT_WALL, Rebel and any unmatched type keep the staricons_01 default.
		PlanetType planetType = PlanetTypeID.GetPlanetType(land_type);
		switch (planetType)
		{
			case PlanetType.Undefined:
				iconPath = "World/PlanetIcon/staricons_01";
				break;
			case PlanetType.Player:
				{
					int num = 1;
					// Player icons start at 1, 6 or 11 for Empire, Republic or Union. Any other
					// state keeps 1.
					switch (STATE_Utils.GetState(state))
					{
						case PLANET_STATE.Empire:
							num = 1;
							break;
						case PLANET_STATE.Republic:
							num = 6;
							break;
						case PLANET_STATE.Union:
							num = 11;
							break;
					}
					// Adds 0 for levels 0–6, 1 for 7–12, 2 for 13–18, 3 for 19, and 4 for anything
					// else, including negative levels. Republic at level 15 gives 6+2=8, which
					// becomes staricon_008 through the D3 padding.
					if (land_lv >= 0 && land_lv <= 6)
					{
						num = num;
					}
					else if (land_lv > 6 && land_lv <= 12)
					{
						num++;
					}
					else if (land_lv > 12 && land_lv <= 18)
					{
						num += 2;
					}
					else if (land_lv > 18 && land_lv <= 19)
					{
						num += 3;
					}
					else
					{
						num += 4;
					}
					iconPath = string.Format("World/PlanetIcon/staricon_{0:D3}", num);
					break;
				}
			case PlanetType.NPC:
				iconPath = WorldUtils.GetNpcPlanetIconPath(land_type, land_lv, state, planet_id);
				break;
			case PlanetType.Pirate:
				iconPath = "World/PlanetIcon/img_699";
				break;
			case PlanetType.Res:
				// Energy and Kryp share staricon_030. An unlisted resource subtype keeps the
				// default path.
				switch (PlanetTypeID.GetResPlanetType_Detail(land_type))
				{
					case PlanetType.Res_Metal:
						iconPath = "World/PlanetIcon/staricon_029";
						break;
					case PlanetType.Res_Crystal:
						iconPath = "World/PlanetIcon/staricon_031";
						break;
					case PlanetType.Res_Energy:
						iconPath = "World/PlanetIcon/staricon_030";
						break;
					case PlanetType.Res_Kryp:
						iconPath = "World/PlanetIcon/staricon_030";
						break;
				}
				break;
			case PlanetType.GREAT_WALL:
				break;
			case PlanetType.Rebel:
				break;
		}
		return JDResources.Load<Sprite>(iconPath);
	}

	public static int GetResPlanetType(int _land_type)
	{
		// Maps resource land types 301, 302, 303 and 305 to 1, 2, 3 and 10. Every other value, 304
		// included, yields 0.
		int result = _land_type;
		int num = _land_type;
		switch (num)
		{
			case 301:
				result = 1;
				break;
			case 302:
				result = 2;
				break;
			case 303:
				result = 3;
				break;
			case 305:
				result = 10;
				break;
			default:
				result = 0;
				break;
		}
		return result;
	}

	public string GetResPlanetName(int land_type)
	{
		// Uses the mapped value as an item id, then puts that item's name into the localized
		// format string.
		return string.Format(Lang.Get("{0}矿"), Cfg.Item.GetItemName(WorldUtils.GetResPlanetType(land_type)));
	}

	public static int GetAreaCenterPlanetId(int areaIndex)
	{
		int result = 0;
		// Area indexes run five per row. For area 7, the column part is 50+100×2=250 and the row
		// part is 1000×(50+100×1)=150000, giving 250+150000+1000000=1150250.
		result = (int)(50.0 + 100.0 * (double)(areaIndex % 5) + 1000.0 * (50.0 + 100.0 * Math.Floor((double)((float)areaIndex / 5f))) + 1000000.0);
		return result;
	}

	public static void PreparePlanetShield()
	{
		// Opens the protection purchase dialog with no completion callback.
		DialogManager.Show<_D_BuyProp>().OnShow(PropType.Protection, null);
	}

	public static Vector2 ItemStrToIdCount(string str)
	{
		// Parses comma-separated "id|count" pairs into (x=id, y=count). Each pair overwrites the
		// previous one, so "1|5,2|7" yields (2,7). An empty string yields zero, and a pair without
		// a count makes the indexing throw.
		Vector2 zero = Vector2.zero;
		bool flag = str.Length == 0;
		Vector2 result;
		if (flag)
		{
			result = zero;
		}
		else
		{
			string[] array = str.Split(new char[]
			{
				','
			});
			for (int i = 0; i < array.Length; i++)
			{
				string[] array2 = array[i].Split(new char[]
				{
					'|'
				});
				zero.x = int.Parse(array2[0]);
				zero.y = int.Parse(array2[1]);
			}
			result = zero;
		}
		return result;
	}

	public static string ItemStrToDesc(string str)
	{
		bool flag = str.Length == 0;
		string result;
		if (flag)
		{
			result = "";
		}
		else
		{
			string text = "";
			string shipName = "";
			string[] array = str.Split(new char[]
			{
				','
			});
			for (int i = 0; i < array.Length; i++)
			{
				string[] array2 = array[i].Split(new char[]
				{
					'|'
				});
				// Ids above 10000000 are looked up as ships, and all others as items.
				int num = int.Parse(array2[0]);
				bool flag2 = num > 10000000;
				if (flag2)
				{
					shipName = Cfg.Ship.GetShipName(num);
				}
				else
				{
					shipName = Cfg.Item.GetItemName(num);
				}
				// The count is optional. "11000|3,20000001" becomes " <item>x3 <ship>", and each
				// entry carries a leading space.
				bool flag3 = array2.Length > 1;
				if (flag3)
				{
					text = text + " " + shipName + "x" + array2[1];
				}
				else
				{
					text = text + " " + shipName;
				}
			}
			result = text;
		}
		return result;
	}

	public static int GetActionCostEng(int _totalSoldier, int _reachTime)
	{
		bool flag = _totalSoldier > 0;
		int result;
		if (flag)
		{
			// Integer division drops the remainder before the ceiling. With 95 soldiers and a
			// reach time of 10, this gives 9+50=59, then 59×0.25=14.75, which rounds up to 15.
			result = Mathf.CeilToInt((float)(Mathf.CeilToInt((float)(_totalSoldier / 10)) + _reachTime * 5) * 0.25f);
		}
		else
		{
			result = 0;
		}
		return result;
	}


	/// <summary>
	/// The state icon tables have four entries each, indexed by state after clamping to 0..3.
	/// </summary>
	public static string[] _StateMiniButtonPath = new string[]
	{
		"State/btn_161",
		"State/btn_169",
		"State/btn_66",
		"State/btn_168"
	};

	private static readonly string[] _StateMiniIconPath = new string[]
	{
		"State/icon_153",
		"State/icon_150",
		"State/icon_151",
		"State/icon_152"
	};

	private static readonly string[] _StateIconPath = new string[]
	{
		"State/icon_67",
		"State/icon_64",
		"State/icon_65",
		"State/icon_66"
	};

	/// <summary>
	/// Keys 0–3 hold localized faction names, resolved once when the class is first initialised.
	/// </summary>
	public static Dictionary<int, string> STATE_NAME = new Dictionary<int, string>
	{
		{
			0,
			Lang.Get("海盗")
		},
		{
			1,
			Lang.Get("帝国")
		},
		{
			2,
			Lang.Get("联盟")
		},
		{
			3,
			Lang.Get("共和国")
		}
	};

	public static Sprite GetStateIconButton(int state)
	{
		// Out-of-range states clamp to the nearest end, so -2 uses index 0 and 9 uses index 3.
		return JDResources.Load<Sprite>(WorldUtils._StateMiniButtonPath[Mathf.Max(0, Mathf.Min(3, state))]);
	}

	public static Sprite GetStateIconMini(int state)
	{
		return JDResources.Load<Sprite>(WorldUtils._StateMiniIconPath[Mathf.Max(0, Mathf.Min(3, state))]);
	}

	public static string GetStateIconPath(int state)
	{
		return WorldUtils._StateIconPath[Mathf.Max(0, Mathf.Min(3, state))];
	}

	public static string GetStateName(int _ustate)
	{
		string result;
		// Unlike the icon lookups, an out-of-range state is not clamped; it returns a single
		// space.
		if (_ustate >= 0 && _ustate <= 3)
		{
			result = WorldUtils.STATE_NAME[_ustate];
		}
		else
		{
			result = " ";
		}
		return result;
	}

	private static WorldUtils _inst;

	public static WorldUtils Inst
	{
		get
		{
			// Created on first access and shared from then on.
			bool flag = WorldUtils._inst == null;
			if (flag)
			{
				WorldUtils._inst = new WorldUtils();
			}
			return WorldUtils._inst;
		}
	}

	public void Init()
	{
		// Fetches the map step with no callback.
		this.RefreshMapStep(null);
	}

	public static string getLastTime_desc(int dts)
	{
		// Splits seconds into days, hours, minutes and seconds, and skips zero parts. 90061 gives
		// 1 day, 1 hour, 1 minute, 1 second. An input of 0 returns an empty string.
		float num = Mathf.Floor((float)(dts / 86400));
		float num2 = Mathf.Floor((float)(dts / 60)) % 60f;
		float num3 = Mathf.Floor((float)(dts / 3600)) % 24f;
		float num4 = (float)(dts % 60);
		string text = "";
		bool flag = num > 0f;
		if (flag)
		{
			text += string.Format(Lang.Get("{0}天"), num);
		}
		bool flag2 = num3 > 0f;
		if (flag2)
		{
			text += string.Format(Lang.Get("{0}小时"), num3);
		}
		bool flag3 = num2 > 0f;
		if (flag3)
		{
			text += string.Format(Lang.Get("{0}分钟"), num2);
		}
		bool flag4 = num4 > 0f;
		if (flag4)
		{
			text += string.Format(Lang.Get("{0}秒"), num4);
		}
		return text;
	}

	public static string getLastTime(long endTs)
	{
		// Remaining seconds are clamped at 0 and shown as mm:ss. Minutes wrap at 60, so 3725 s
		// remaining shows "02:05".
		long serverTimestamp = TimeManager.ServerTimestamp;
		long num = (long)Mathf.Max(0f, (float)(endTs - serverTimestamp));
		long num2 = num % 60L;
		long num3 = (long)(Mathf.Floor((float)(num / 60L)) % 60f);
		return string.Format("{0:D2}:{1:D2}", num3, num2);
	}

	public static float getTimeValueForSlider_smooth(int endTs, int startTs, float startTime, float value0 = 0f)
	{
		// Adds elapsed real seconds divided by the server time span. With a span of 100 and 25 s
		// elapsed, 0 becomes 0.25. A zero span divides a float by zero instead of throwing.
		return value0 + (Time.time - startTime) / (float)(endTs - startTs);
	}

	public static string getLastTime_HMS(long endTs)
	{
		long serverTimestamp = TimeManager.ServerTimestamp;
		// Same clamp as getLastTime, but hours are kept: 3725 s remaining gives "01:02:05".
		endTs = (long)Mathf.Max(0f, (float)(endTs - serverTimestamp));
		long num = endTs % 60L;
		long num2 = (long)(Mathf.Floor((float)(endTs / 60L)) % 60f);
		long num3 = (long)Mathf.Floor((float)(endTs / 3600L));
		return string.Format("{0:D2}:{1:D2}:{2:D2}", num3, num2, num);
	}

	public static string CountTime_HMS(int dts)
	{
		// Negative durations show as "00:00:00".
		int num = Mathf.Max(0, dts);
		long num2 = (long)(num % 60);
		long num3 = (long)(Mathf.Floor((float)(num / 60)) % 60f);
		long num4 = (long)Mathf.Floor((float)(num / 3600));
		return string.Format("{0:D2}:{1:D2}:{2:D2}", num4, num3, num2);
	}

	public static string CountTime(int dts)
	{
		// Durations under an hour omit the hour field: 125 gives "02:05" and 3725 gives
		// "01:02:05".
		bool flag = dts < 3600;
		string result;
		if (flag)
		{
			long num = (long)(dts % 60);
			long num2 = (long)(Mathf.Floor((float)(dts / 60)) % 60f);
			result = string.Format("{0:D2}:{1:D2}", num2, num);
		}
		else
		{
			long num3 = (long)(dts % 60);
			long num4 = (long)(Mathf.Floor((float)(dts / 60)) % 60f);
			long num5 = (long)Mathf.Floor((float)(dts / 3600));
			result = string.Format("{0:D2}:{1:D2}:{2:D2}", num5, num4, num3);
		}
		return result;
	}

	public int GetReachTimeFromBase(int targetPid)
	{
		// Travel time from the player's current castle to the target planet.
		return WorldUtils.GetReachTime(targetPid, Uinfo.Instance.Player.Info.castle_id);
	}

	public static int GetReachTime(int pid1, int pid2)
	{
		return WorldUtils.GetReachTime(WorldPositionCul.PlanetId_to_WorldPos(pid1), WorldPositionCul.PlanetId_to_WorldPos(pid2));
	}

	public static int GetReachTime(Vector2 pos1, Vector2 pos2)
	{
		// Takes 8 times the truncated Manhattan distance, scaled by the fleet speed buff and
		// rounded up. Offsets of (3,4) give 56, and a buff of 0.9 makes 50.4, which becomes 51.
		float num = (float)(8 * (int)(Math.Abs(pos1.x - pos2.x) + Math.Abs(pos1.y - pos2.y)));
		float fleetReachTimeBuff = Uinfo.Instance.Buff.GetFleetReachTimeBuff();
		num *= fleetReachTimeBuff;
		return Mathf.CeilToInt(num);
	}

	public void RepairPlanet(int planet_id, int hp, int hp_max, string repairItem, Action callback)
	{
		// Refuses when defence is already full. Otherwise it asks for confirmation and shows the
		// repair cost text.
		bool flag = hp >= hp_max;
		if (flag)
		{
			Alert.Ok(Lang.Get("该天体不需要修复"));
		}
		else
		{
			_AlertYesNo _aYesNo = Alert.YesNo(string.Format(Lang.Get("是否花费 {0} 修复天体防御？"), WorldUtils.ItemStrToDesc(repairItem)));
			_aYesNo.SetYesCallback(delegate
			{
				Rpc.SendWithTouchBlocking<string>("repairCity", Json.ToJsonString(new object[]
				{
					planet_id
				}), delegate(string data)
				{
					MessageManager.Show(Lang.Get("获取") + "{0}", new object[]
					{
						WorldUtils.ItemStrToDesc(data)
					});
					// Adds the count from the last reward pair to uface, and only then runs the
					// caller's callback.
					Vector2 vector = WorldUtils.ItemStrToIdCount(data);
					Uinfo.Instance.Player.Info.uface += (int)vector.y;
					bool flag2 = callback != null;
					if (flag2)
					{
						callback();
					}
					// Adjusts the bag by the repair cost string once the reply has been handled.
					Uinfo.Instance.AddItem(repairItem, false, false);
				});
				_aYesNo.Close();
			});
		}
	}

	public void PlanetLordRetire(int planet_id, Action callback = null)
	{
		// Asks for confirmation before sending giveupCity; the confirmation closes before the
		// request goes out.
		_AlertYesNo _aYesNo = Alert.YesNo(string.Format("报告指挥官，放弃星球领主将无法享受每日免费获取该星球生产物资的特权，您确认要放弃吗？", new object[0]));
		_aYesNo.SetYesCallback(delegate
		{
			_aYesNo.Close();
			Rpc.SendWithTouchBlocking("giveupCity", Json.ToJsonString(new object[]
			{
				planet_id
			}), delegate(JsonData data)
			{
				// A reply starting with 1 means success and runs the optional callback. Otherwise
				// data[1] is translated and shown.
				bool flag = (int)data[0] == 1;
				if (flag)
				{
					Alert.Ok(Lang.Get("已卸任天体领主"));
					bool flag2 = callback != null;
					if (flag2)
					{
						callback();
					}
				}
				else
				{
					Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
				}
			});
		});
	}
}
