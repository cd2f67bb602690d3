/*
 * Tracks the lock state of four ground blocks (Port, WareHouse, Factory, Res) and forwards each
 * state change to a _BlockUnlockItem. A block's state comes from comparing its unlock mission's
 * show_seq with that of the current main mission: lower means unlocked, equal means unlockable
 * (click to play the unlock animation), higher means locked. Start must be called to set Instance,
 * subscribe to mission rewards and apply the initial states. Update must run every frame to
 * advance unlock timelines. When an unlock animation finishes, the block is marked unlocked and
 * missionUnlockSomeLand is sent.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class _BlockUnlock
{
    /// <summary>
    /// Indexed by BlockId; slot 0 (Main) stays null, so FindBlockFr needs a non-Main id and the
    /// Set/Play methods return early for Main.
    /// </summary>
    _BlockUnlockItem[] _blocks = new _BlockUnlockItem[5];
    List<JDTimeLine> _timeLines = new List<JDTimeLine>();

    public _BlockUnlock(Transform root)
    {
        Transform ground = root.Find("Scene/Ground");
        Transform meteoriteRoot = root.Find("Scene/Meteorite");
        _blocks[1] = new _BlockUnlockItem(ground.Find("Ground_port"), meteoriteRoot, "port");
        _blocks[2] = new _BlockUnlockItem(ground.Find("Ground_warehouse"), meteoriteRoot, "warehouse");
        _blocks[3] = new _BlockUnlockItem(ground.Find("Ground_factroy"), meteoriteRoot, "factroy");
        _blocks[4] = new _BlockUnlockItem(ground.Find("Ground_res"), meteoriteRoot, "res");
    }

    public void Start()
    {
       Instance = this;
        InitEvents();
        UpdateStatusInit();
    }

    void InitEvents()
    {
        EventCenter.Instance.MissionGotReward.AddListener(OnMissionGotReward);
    }

    public enum BlockId
    {
        Main = 0,
        Port = 1,
        WareHouse = 2,
        Factory = 3,
        Res = 4,
    }

    /// <summary>
    /// Mission id whose show_seq gates each block.
    /// </summary>
    Dictionary<_BlockUnlock.BlockId, int> UnlockMids = new Dictionary<_BlockUnlock.BlockId, int>
    {
        {_BlockUnlock.BlockId.Main, 0},
        {_BlockUnlock.BlockId.Port, 678},
        {_BlockUnlock.BlockId.WareHouse, 420},
        {_BlockUnlock.BlockId.Factory, 320},
        {_BlockUnlock.BlockId.Res, 30}
    };

    /// <summary>
    /// UpdateStatus skips blocks already true here, so after a block is unlocked, reward events no
    /// longer change it.
    /// </summary>
    Dictionary<_BlockUnlock.BlockId, bool> IsUnlocked = new Dictionary<_BlockUnlock.BlockId, bool>
    {
        {_BlockUnlock.BlockId.Main, true},
        {_BlockUnlock.BlockId.Port, false},
        {_BlockUnlock.BlockId.WareHouse, false},
        {_BlockUnlock.BlockId.Factory, false},
        {_BlockUnlock.BlockId.Res, false},
    };

    /// <summary>
    /// Position handed to each block's clickable effect when it becomes unlockable.
    /// </summary>
    Dictionary<_BlockUnlock.BlockId, Vector3> EffectPos = new Dictionary<BlockId, Vector3>()
    {
        {BlockId.Main, Vector3.zero},
        {BlockId.Port, new Vector3(-56.6f, 0, -57.1f)},
        {BlockId.WareHouse, new Vector3(70.6f, 0, -19.7f)},
        {BlockId.Factory, new Vector3(0, 0, -8.5f)},
        {BlockId.Res, new Vector3(0, 0, 60)},
    };

    private void OnMissionGotReward(int mid)
    {
        UpdateStatus();
    }

    private void UpdateStatus()
    {
        for (int i = 1; i < 5; i++)
        {
            BlockId id = (BlockId) i;
            if (!IsUnlocked[id])
            {
                //P_Mission.SetRuntime 后会赋值runtime
                P_Mission mission = Uinfo.Instance.Mission.MissionList.main_mission;
                // With no main mission, the top sequence is 9999, so every block whose show_seq is
                // below that counts as unlocked.
                int topMissionShowSeq = mission == null? 9999 : Cfg.Mission.GetData(mission.tid).show_seq;
                int mid = UnlockMids[id];
                int blockMissionShowSeq = Cfg.Mission.GetMissionShowSeq(mid, 9999);
                // E.g. if the main mission's show_seq is 50, a block at 10 unlocks, a block at 50
                // becomes unlockable, and a block at 80 stays locked.
                if (blockMissionShowSeq < topMissionShowSeq)
                {
                    SetBlockUnlocked(id);
                }
                else if (blockMissionShowSeq == topMissionShowSeq)
                {
                    SetBlockUnlockable(id);
                }
                else
                {
                    //blockMissionShowSeq > topMissionShowSeq
                    SetBlockLocked(id);
                }
            }
        }
    }

    private void UpdateStatusInit()
    {
        // Unlike UpdateStatus, this visits all four blocks whatever IsUnlocked says.
        for (int i = 1; i < 5; i++)
        {
            P_Mission mission = Uinfo.Instance.Mission.MissionList.main_mission;
            int topMissionShowSeq = mission == null? 9999 : Cfg.Mission.GetMissionShowSeq(mission.tid, 9999);
            BlockId id = (BlockId) i;
            int mid = UnlockMids[(BlockId) i];
            int blockMissionShowSeq = Cfg.Mission.GetMissionShowSeq(mid, 9999);
            if (blockMissionShowSeq < topMissionShowSeq)
            {
                SetBlockUnlocked(id);
            }
            else if (blockMissionShowSeq == topMissionShowSeq)
            {
                // On load, a current mission that is already finished unlocks the block directly
                // without the click animation.
                if (mission.finished == 0)
                {
                    SetBlockUnlockable(id);
                }
                else
                {
                    SetBlockUnlocked(id);
                }
            }
            else
            {
                //blockMissionShowSeq > topMissionShowSeq
                SetBlockLocked(id);
            }
        }
    }

    public void Update()
    {
        //子步骤先做Update
        for (int i = _timeLines.Count - 1; i >= 0; i--)
        {
            if (_timeLines[i] != null)
                _timeLines[i].Update();
            else
                _timeLines.RemoveAt(i);
        }
    }

    //解锁第一阶段
    public void SetBlockUnlockable(BlockId id)
    {
        if (id == BlockId.Main)
        {
            return;
        }

        // Already unlockable blocks return here, so repeated reward events don't rebind the click
        // or add effects again.
        if (_blocks[(int) id].IsUnlockable())
        {
            return;
        }
        
        _blocks[(int) id].SetBlockUnlockable(()=> { PlayBlockUnlock(id);}, EffectPos[id]);
    }

    void PlayBlockUnlock(BlockId id)
    {
        if (id == BlockId.Main)
        {
            return;
        }
        // The returned timeline is added to _timeLines so that Update drives it; on finish, the
        // block is marked unlocked and the request is sent, with its reply ignored.
        JDTimeLine newBlockTimeLine = _blocks[(int) id].PlayBlockUnlock(
            ()=>
            {
                AudioManager.Instace.PlaySound(AudioType.AS_UI, 12);
                IsUnlocked[id] = true;
                Rpc.SendWithTouchBlocking("missionUnlockSomeLand", "[]", jsonData =>
                {
                    //以前请求土地信息，现在后台返回就行
                });
        });
        _timeLines.Add(newBlockTimeLine);
    }

    private void SetBlockLocked(BlockId id)
    {
        if (id == BlockId.Main)
        {
            return;
        }
        IsUnlocked[id] = false;
        _blocks[(int) id].SetBlockLocked();
    }

    private void SetBlockUnlocked(BlockId id)
    {
        if (id == BlockId.Main)
        {
            return;
        }
        IsUnlocked[id] = true;
        _blocks[(int) id].SetBlockUnlocked();
    }

    public GameObject FindBlockFr(BlockId id)
    {
        return _blocks[(int) id].GetBlockFr();
    }

    public void DoMoveToBlock(BlockId id)
    {
        // Maps each block to a building position for the camera move; Main and any other value map
        // to 0, and no move happens.
        int buildingPos;
        switch (id)
        {
            case BlockId.Res:
                buildingPos = 201;
                break;
            case BlockId.Factory:
                buildingPos = 21;
                break;
            case BlockId.Port:
                buildingPos = 8;
                break;
            case BlockId.WareHouse:
                buildingPos = 32;
                break;
            default:
                buildingPos = 0;
                break;
        }

        if (buildingPos == 0)
        {
            return;
        }

        _CityMoveHelper.Instance.MoveToTargetBuildingPos(buildingPos);
    }

    /// <summary>
    /// Assigned in Start, not in the constructor, so it stays null until Start runs.
    /// </summary>
    public static _BlockUnlock Instance = null;
}
