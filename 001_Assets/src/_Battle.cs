/*
 * Replays a recorded battle log frame by frame, driven by Update. Three nested state machines run
 * on each frame. The battle state advances through rounds. Each round spawns its ships and waits
 * out an entry animation. The fight phase then fires each recorded volley after its cooldown, and
 * the reward dialog appears once every round has finished. Ships stay in _currentFightShips across
 * rounds; dead ones move to _hidedShips until Reset or the result screen destroys both lists. Each
 * entry point (both Show overloads and Replay) ends in OnShow, which calls Reset before loading
 * the new log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using LitJson;

public class _Battle
{
    private _BattleUI _battleUi { get; set; }


    private Transform _battleBgPve;

    private Transform _battleBgPvp;


    public enum BattleState
    {
        None,
        Start,
        Round,
        End
    }

    private enum FightState
    {
        None,
        Start,
        ColdDown,
        WaitForLastFireFinish,
        Fire,
        End
    }

    private RoundState _roundState;


    private enum RoundState
    {
        None,
        Start,
        Entrying,
        Fight,
        End
    }

    private FightState _fightState;


    [Tooltip("入场加速特效")] private GameObject _speedLine;

    private BattleState _battleState;


    public static _Battle Instance { get; set; }


    /// <summary>
    /// The log currently being played; every round and fire lookup indexes into its
    /// group_round_infos.
    /// </summary>
    private P_Battle _battleLog;

    private float _cd;

    /// <summary>
    /// Number of single attacks that have been scheduled with a random delay but whose callback has
    /// not run yet. WaitForLastFireFinish waits for this to reach zero.
    /// </summary>
    private int _coroutineCount;

    private int _ownerUid;

    /// <summary>
    /// Upper bound, in seconds, of the random delay added before each single attack, so that a
    /// volley does not fire on the same frame.
    /// </summary>
    private const float RandomBase = 0.2f;


    /// <summary>
    /// Starts at -1 so that the first SetNextRound call moves it to 0.
    /// </summary>
    private int _currentRoundIndex = -1;

    private readonly List<_BattleShip> _currentFightShips = new List<_BattleShip>(12);

    private readonly List<_BattleShip> _hidedShips = new List<_BattleShip>(12);

    /// <summary>
    /// Reused scratch list that Fire fills per volley with attacks grouped by attacker.
    /// </summary>
    private readonly List<AoeAttack> _aoeAttackInfos = new List<AoeAttack>(16);

    private Camera _camera;

    private int _currentFireIndex = -1;


    private Action _onFinish;

    private _CameraMove _cameraMove;

    private _BattleAnimationSystem _battleAnimationSystem;

    private float _waitForEntryTime;

    /// <summary>
    /// Every coroutine started through StartCoroutine is tracked here, so StopAllCoroutines can
    /// cancel pending delays and death effects on the shared scheduler.
    /// </summary>
    private List<Coroutine> _coroutines = new List<Coroutine>(32);

    /// <summary>
    /// Passed unchanged to the reward dialog; only the remote Show overload can set it to true.
    /// </summary>
    private bool _watchDefSide;

    private bool _isOldPve;

    /// <summary>
    /// Reused list returned by SetVsFormation naming which sides play an entry animation this
    /// round.
    /// </summary>
    private readonly List<int> _entrySides = new List<int>(4);

    public _Battle(Transform t, _BattleUI battleUi)
    {
        // Sets the static Instance as soon as the object is constructed; OnDestroy clears it
        // again.
        Instance = this;
        transform = t;
        _battleUi = battleUi;

        _battleBgPve = UguiExtension.Find<Transform>(t, "Background/PveBg", true);
        _battleBgPvp = UguiExtension.Find<Transform>(t, "Background/PvpBg", true);

        _speedLine = t.Find("Effects/SpeedLine").gameObject;

        _battleAnimationSystem = new _BattleAnimationSystem(t);


        _cameraMove = t.GetComponent<_CameraMove>();
        // Construction fails outright without the camera mover, because HandleRound enables it at
        // the end of every entry animation.
        if (_cameraMove == null)
        {
            throw new Exception("_battle must have _CameraMove component!");
        }
    }

    public Transform transform { get; set; }

    public void ForceFinish()
    {
        // Tears down the running playback before jumping straight to the result, so no pending
        // attacks or effects outlive it.
        Reset();
        _battleUi.OnFinishBattle();
        ShowBattleResult();
    }

    public void Update()
    {
        // Any exception thrown while the battle advances stops the state machine by setting None,
        // and the alert's callback exits the battle.
        try
        {
            UpdateBattleState();
        }
        catch (Exception e)
        {
            Alert.Ok(Lang.Get("战斗发生错误：")+e.Message).SetCallback(Exit);
            _battleState = BattleState.None;
        }
    }

    public void OnDestroy()
    {
        StopAllCoroutines();
        if (_BattleEffectSystem.Instance != null)
        {
            _BattleEffectSystem.Instance.Clear();
        }

        Instance = null;
    }

    private void ChooseRandomBattleBg()
    {
        // Any btype other than 98 uses the Pve background set. Exactly one randomly chosen child
        // of the chosen set is activated and every other child is hidden. With zero children,
        // Range(0, 0) returns 0 and the loop does nothing.
        if (_battleLog.btype != 98)
        {
            _battleBgPve.gameObject.SetActive(true);
            _battleBgPvp.gameObject.SetActive(false);
            int childs = _battleBgPve.childCount;

            int index = UnityEngine.Random.Range(0, childs);
            for (int i = 0; i < childs; i++)
            {
                if (i == index)
                {
                    _battleBgPve.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    _battleBgPve.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            _battleBgPve.gameObject.SetActive(false);
            _battleBgPvp.gameObject.SetActive(true);
            int childs = _battleBgPvp.childCount;

            int index = UnityEngine.Random.Range(0, childs);
            for (int i = 0; i < childs; i++)
            {
                if (i == index)
                {
                    _battleBgPvp.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    _battleBgPvp.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The callback is skipped if the coroutine is stopped first, for example by Reset, before the
    /// delay elapses.
    /// </summary>
    private static IEnumerator DoDelay(float delay, Action callback)
    {
        yield return new _WaitForSeconds(delay);
        if (callback != null)
        {
            callback();
        }
    }

    internal class AoeAttack
    {
        /// <summary>
        /// The attacks of one attacker are grouped here; DefShips and Dmgs are parallel lists, with
        /// the target at index i matching the damage at index i.
        /// </summary>
        public _BattleShip AtkShip;

        public readonly List<_BattleShip> DefShips = new List<_BattleShip>(16);

        public readonly List<int> Dmgs = new List<int>(16);
    }


    private void StopAllCoroutines()
    {
        foreach (var coroutine in _coroutines)
        {
            _Scheduler.Instance.StopCoroutine(coroutine);
        }

        _coroutines.Clear();
    }

    /// <summary>
    /// Runs through the tracked StartCoroutine, so StopAllCoroutines cancels a pending callback.
    /// </summary>
    public void Delay(float delay, Action callback)
    {
        StartCoroutine(DoDelay(delay, callback));
    }

    private void ReturnToPreScene()
    {
        // The scene switch is skipped while scenes are still loading, but the finish callback
        // still runs. It is cleared after use so it fires at most once.
        if (_GameSceneManager.Instance.HasAllSceneLoaded())
        {
            _GameSceneManager.Instance.SwitchToLastScene();
        }

        if (_onFinish != null)
        {
            _onFinish();
            _onFinish = null;
        }
    }


    public bool IsBattleSkipEnabled()
    {
        // Level rules: with no player info, skipping is allowed. Below level 30 it is never
        // allowed, and from level 40 it always is. Between 30 and 39 it is allowed for every btype
        // except 100, where it depends on _isOldPve.
        if (Uinfo.Instance == null)
        {
            return true;
        }

        int ulevel = Uinfo.Instance.Player.Info.ulevel;
        if (ulevel < 30)
        {
            return false;
        }

        if (ulevel >= 40)
        {
            return true;
        }


        if (_battleLog.btype != 100)
        {
            return true;
        }

        return _isOldPve;
    }

    private void ShowBattleResult()
    {
        // Clears effects and stops coroutines before destroying ships, so no pending attack
        // callback touches a destroyed ship. Dialogs hidden by Show(P_Battle) are made visible
        // again.
        _BattleEffectSystem.Instance.Clear();
        StopAllCoroutines();
        DestoryAllShips();
        _battleAnimationSystem.StopCameraAutoRotateAnimation();
        DialogManager.SetAllDialogsVisible(true);
        var dialog = DialogManager.Show<_D_BattleReward>();
        dialog.OnShow(_ownerUid, _battleLog, _watchDefSide);
    }

    private void DestoryAllShips()
    {
        // Both active and hidden ships have their GameObjects destroyed; hidden ships were only
        // deactivated when they died.
        for (int i = _currentFightShips.Count - 1; i >= 0; i--)
        {
            DestroyShip(_currentFightShips[i]);
        }

        _currentFightShips.Clear();

        for (int i = 0; i < _hidedShips.Count; i++)
        {
            DestroyShip(_hidedShips[i]);
        }

        _hidedShips.Clear();
    }

    private void UpdateBattleState()
    {
        switch (_battleState)
        {
            // Start lasts a single frame: it loads the first round, or goes straight to End if the
            // log has no rounds.
            case BattleState.Start:
                _battleState = BattleState.Round;
                if (SetNextRound())
                {
                    _roundState = RoundState.Start;
                }
                else
                {
                    _battleState = BattleState.End;
                }

                break;
            case BattleState.Round:
                bool isDone = HandleRound();
                if (isDone)
                {
                    _battleState = BattleState.End;
                }

                break;
            // End shows the result once and then drops to None, so later Update calls do nothing
            // until OnShow starts another battle.
            case BattleState.End:
                _battleUi.OnFinishBattle();
                ShowBattleResult();
                _battleState = BattleState.None;
                break;
        }
    }

    public void Replay()
    {
        // Replays the stored log with the same finish callback; OnShow resets all state first.
        OnShow(_battleLog, _onFinish);
    }

    public void Show(int owner_id, int battleReportId, Action onFinish, bool watchDefSide = false)
    {
        _ownerUid = owner_id;
        _watchDefSide = watchDefSide;
        _isOldPve = false;

        // The scene is switched before the log is requested. The response holds a status in
        // data[0], where 1 means success, and either the log string or an error message in
        // data[1].
        _GameSceneManager.Instance.SwitchScene("Battle");
        Rpc.SendWithTouchBlocking("getBattleLog", Json.ToJsonString(new object[] {battleReportId}), delegate(JsonData data)
        {
            string battleLogJsonDataString = (string) data[1];
            if ((int) data[0] != 1)
            {
                _AlertOk a = Alert.Ok(battleLogJsonDataString);
                a.SetCallback(ReturnToPreScene);
                return;
            }

            OnShow(ParseBattleLog(battleLogJsonDataString), onFinish);
        });
    }

    private P_Battle ParseBattleLog(string battleLog)
    {
        // Every backslash is stripped from the string before it is parsed as JSON.
        string b64 = battleLog.Replace("\\", "");
        return LitJson.JsonMapper.ToObject<P_Battle>(b64);
    }

    public void Show(P_Battle battleLog, Action onFinish = null, bool isOldPve = false)
    {
        _ownerUid = User.Uid;
        _watchDefSide = false;
        _isOldPve = isOldPve;
        // Hides all dialogs for the duration of the battle; ShowBattleResult makes them visible
        // again.
        DialogManager.SetAllDialogsVisible(false);
        _GameSceneManager.Instance.SwitchScene("Battle");
        OnShow(battleLog, onFinish);
    }

    public void SwitchCamera()
    {
        _battleAnimationSystem.SwitchCamera();
        int count = _currentFightShips.Count;
        for (int i = 0; i < count; i++)
        {
            _currentFightShips[i].OnCameraSwitch();
        }
    }

    public void ShowNameText()
    {
        int count = _currentFightShips.Count;
        for (int i = 0; i < count; i++)
        {
            _currentFightShips[i].OnShowNameText();
        }
    }

    public void HideNameText()
    {
        int count = _currentFightShips.Count;
        for (int i = 0; i < count; i++)
        {
            _currentFightShips[i].OnHideShipText();
        }
    }


    /// <summary>
    /// Also zeroes _coroutineCount, because stopped delay coroutines never run the callback that
    /// would decrement it. _waitForEntryTime is only a default; each round's entry animation
    /// replaces it.
    /// </summary>
    private void Reset()
    {
        StopAllCoroutines();
        _coroutineCount = 0;
        DestoryAllShips();
        _BattleEffectSystem.Instance.Clear();
        _battleAnimationSystem.Reset();
        _battleUi.Reset();
        _battleState = BattleState.None;
        _roundState = RoundState.None;
        _fightState = FightState.None;
        _currentRoundIndex = -1;
        _currentFireIndex = -1;
        _cd = 0;
        _waitForEntryTime = 3;
    }

    public class VsSide
    {
        public const int Atk = 1;

        public const int Def = 2;
    }

    /// <summary>
    /// Decides which sides enter this round and spawns the ships that are not yet present. When no
    /// ships are fighting, as in the first round, both sides enter. Otherwise a single side enters,
    /// set from the existing ships found in the round's list.
    /// </summary>
    private List<int> SetVsFormation()
    {
        _entrySides.Clear();
        BattleRoundInfo currentRoundInfo = _battleLog.group_round_infos[_currentRoundIndex];
        int[] ships = currentRoundInfo.ships;

        if (_currentFightShips.Count == 0)
        {
            _entrySides.Add(VsSide.Atk);
            _entrySides.Add(VsSide.Def);
        }


        int newSide = VsSide.Atk;
        for (int i = 0; i < ships.Length; i++)
        {
            int shipUuid = ships[i];
            // The uuid encodes the side in its ten-thousands: 10005 / 10000 = 1 (Atk) and 20003 /
            // 10000 = 2 (Def).
            int vsSide = shipUuid / 10000;
            _BattleShip battleShip = GetShipByUuid(shipUuid);
            if (battleShip != null)
            {
                if (battleShip.ShipType != 99)
                {
                    // An existing ship means its side is still on the field, so the other side is
                    // the one entering: 3 - 1 = 2 and 3 - 2 = 1. The last such ship in the list
                    // decides.
                    newSide = 3 - vsSide;
                }
            }
            else
            {
                _BattleShip b = CreateNewShip(vsSide, shipUuid);
                _currentFightShips.Add(b);
            }
        }

        if (_entrySides.Count == 0)
        {
            _entrySides.Add(newSide);
        }

        return _entrySides;
    }

    private _BattleShip CreateNewShip(int vsSide, int shipUuid)
    {
        Transform[] nodes = vsSide == VsSide.Atk ? _battleAnimationSystem.AtkShipNodes : _battleAnimationSystem.DefShipNodes;
        P_ShipFightingInfo info = _battleLog.GetShipByUuid(shipUuid);
        GameObject go = UnityEngine.Object.Instantiate(Cfg.Ship.GetShipPfb(info.ship_id, info.star_lv));
        // Rows 0 and 100 go to the last node. Any other row and column map into a grid three nodes
        // wide: row 2, col 3 gives (2 - 1) * 3 + 3 - 1 = 5.
        if (info.row == 100 || info.row == 0)
        {
            go.transform.SetParent(nodes[nodes.Length-1], false);
        }
        else
        {
            go.transform.SetParent(nodes[(info.row - 1) * 3 + info.col - 1], false);
        }
        _BattleShip ship = new _BattleShip(go.transform);
        ship.Refresh(info, vsSide);
        return ship;
    }


    /// <summary>
    /// Returns false once the index passes the last round. The index stays advanced, so later calls
    /// also return false.
    /// </summary>
    private bool SetNextRound()
    {
        _currentRoundIndex++;
        if (_currentRoundIndex >= _battleLog.group_round_infos.Count)
        {
            return false;
        }

        return true;
    }


    private bool HandleRound()
    {
        bool isRoundDone = false;

        switch (_roundState)
        {
            case RoundState.Start:
                List<int> entrySides = SetVsFormation();

                // The entry animation returns its own duration, which the Entrying state then
                // counts down frame by frame.
                _waitForEntryTime = _battleAnimationSystem.PlayEntryAnimation(entrySides, _currentRoundIndex, null);
                _battleUi.OnStartRound(_currentRoundIndex, entrySides);
                _roundState = RoundState.Entrying;
                break;
            case RoundState.Entrying:
                _waitForEntryTime -= Time.deltaTime;
                if (_waitForEntryTime <= 0)
                {


                    _roundState = RoundState.Fight;
                    _fightState = FightState.Start;
                    _battleAnimationSystem.StopEntryAnimation();
                    _cameraMove.enabled = true;
                    // Camera auto-rotation is started only when the first round begins fighting
                    // and is stopped in ShowBattleResult.
                    if (_currentRoundIndex == 0)
                    {
                        _battleAnimationSystem.PlayCameraAutoRotateAnimation();
                    }
                }

                break;
            case RoundState.Fight:
                bool isFightDone = HandleFight();
                if (isFightDone)
                {
                    _roundState = RoundState.End;
                }

                break;
            case RoundState.End:
                if (SetNextRound())
                {
                    _roundState = RoundState.Start;
                }
                else
                {
                    isRoundDone = true;
                }

                break;
        }

        return isRoundDone;
    }

    /// <summary>
    /// Returns the cooldown of the fire that the index now points at, or -1 when the round has no
    /// more fires.
    /// </summary>
    private float SetNextFire()
    {
        _currentFireIndex++;
        List<P_RoundDetailInfo> round = _battleLog.group_round_infos[_currentRoundIndex].round_detail;
        if (_currentFireIndex >= round.Count)
        {
            return -1;
        }

        return round[_currentFireIndex].cd;
    }

    private bool HandleFight()
    {
        bool isFightDone = false;
        switch (_fightState)
        {
            // The first fire is chosen without waiting for its cd. Example: with cds [0.5, 1.2],
            // fire 0 goes off at once, then 1.2 s of ColdDown pass before fire 1.
            case FightState.Start:
                _cd = 0;
                _currentFireIndex = -1;
                _fightState = SetNextFire() > -1f ? FightState.Fire : FightState.End;
                break;
            case FightState.Fire:
                Fire();
                // The cooldown fetched here belongs to the next fire, so the wait happens before
                // that fire rather than after the current one.
                float cd = SetNextFire();
                if (cd >= 0)
                {
                    _fightState = FightState.ColdDown;
                    _cd = cd;
                }
                else
                {
                    _fightState = FightState.WaitForLastFireFinish;
                    _cd = 0;
                }

                break;
            case FightState.ColdDown:
                _cd -= Time.deltaTime;
                if (_cd <= 0)
                {
                    _cd = 0;
                    _fightState = FightState.Fire;
                }

                break;
            // The round only ends after every delayed single attack has started and the effect
            // system reports that nothing is still playing.
            case FightState.WaitForLastFireFinish:
                if (_coroutineCount <= 0)
                {
                    if (!_BattleEffectSystem.Instance.IsPlaying())
                    {
                        _fightState = FightState.End;
                    }
                }

                break;
            case FightState.End:
                isFightDone = true;
                break;
        }


        return isFightDone;
    }

    /// <summary>
    /// Searches only the active ships, so a ship that has died and been hidden is no longer found.
    /// </summary>
    private _BattleShip GetShipByUuid(int uuid)
    {
        int count = _currentFightShips.Count;
        for (int i = 0; i < count; i++)
        {
            _BattleShip ship = _currentFightShips[i];
            if (ship.Info.ship_uuid == uuid)
            {
                return ship;
            }
        }

        return null;
    }


    private AoeAttack FindAoeAtkInfo(_BattleShip ship)
    {
        for (int i = 0; i < _aoeAttackInfos.Count; i++)
        {
            AoeAttack aoeAttackInfo = _aoeAttackInfos[i];
            if (aoeAttackInfo.AtkShip == ship)
            {
                return aoeAttackInfo;
            }
        }

        return null;
    }

    private void PushAoeAttackInfo(_BattleShip atkShip, _BattleShip defShip, int dmg)
    {
        AoeAttack aoeAttackInfo = FindAoeAtkInfo(atkShip);
        if (aoeAttackInfo == null)
        {
            aoeAttackInfo = new AoeAttack {AtkShip = atkShip};
            _aoeAttackInfos.Add(aoeAttackInfo);
        }

        aoeAttackInfo.DefShips.Add(defShip);
        aoeAttackInfo.Dmgs.Add(dmg);
    }

    private void Fire()
    {
        // Each fire entry is [attacker uuid, target uuid, damage].
        int[][] fires = _battleLog.group_round_infos[_currentRoundIndex].round_detail[_currentFireIndex].fire;
        _aoeAttackInfos.Clear();
        for (int i = 0; i < fires.Length; i++)
        {
            int[] attackInfo = fires[i];
            _BattleShip atkShip = GetShipByUuid(attackInfo[0]);
            _BattleShip defShip = GetShipByUuid(attackInfo[1]);
            int dmg = attackInfo[2];
            // Attacks by ShipType 99 are gathered per attacker and passed on together after the
            // loop; every other attack is launched individually after a random delay of 0 to 0.2
            // s.
            if (atkShip.ShipType == 99)
            {
                PushAoeAttackInfo(atkShip, defShip, dmg);
            }
            else
            {
                _coroutineCount++;
                float randomFireTime = UnityEngine.Random.value * RandomBase;
                Action callback = () =>
                {
                    // Decremented before the attack starts, so the count reaches zero once every
                    // delayed attack has been launched, not once its shot has landed.
                    _coroutineCount--;

                    DoSingleAttack(atkShip, defShip, dmg);
                };
                Delay(randomFireTime, callback);
            }
        }

        if (_aoeAttackInfos.Count > 0)
        {
            DoAoeAttack(_aoeAttackInfos);
            _aoeAttackInfos.Clear();
        }
    }

    private void DoSingleAttack(_BattleShip atkShip, _BattleShip defShip, int dmg)
    {
        // AimedCount tracks shots still in flight at the target. The death effect starts only when
        // the last of them lands, so a ship hit by several shots explodes once.
        defShip.AimedCount += 1;
        atkShip.Fire(defShip, () =>
        {
            defShip.AimedCount -= 1;

            // Damage is applied when the attacker's shot callback fires, not when the attack
            // starts, so HP bars follow the visuals.
            defShip.AddHp(-dmg);


            var pos = defShip.transform.position;

            _BattleEffectSystem.Instance.ShowDmgTips(dmg, pos, _camera);
            defShip.RefreshHpBar();
            _battleUi.OnHpChange(defShip.Info, defShip.GetCurrentHp());
            if (defShip.IsDead())
            {
                if (defShip.AimedCount == 0)
                {
                    defShip.IsDieing = true;
                    ShowShipDie(defShip);
                }
            }
        });
    }

    private void DoAoeAttack(List<AoeAttack> aoeAttackInfos)
    {
    }

    /// <summary>
    /// Type 1 maps to Tank and type 2 to Fixer; every other type falls back to Dps.
    /// </summary>
    private ShipExpolsionEffectType ShipTypeToExplosionEffectType(int shipType)
    {
        if (shipType == 1)
        {
            return ShipExpolsionEffectType.Tank;
        }

        if (shipType == 2)
        {
            return ShipExpolsionEffectType.Fixer;
        }

        return ShipExpolsionEffectType.Dps;
    }

    private IEnumerator DoShowShipDie(_BattleShip ship)
    {
        ShipExpolsionEffectType etype = ShipTypeToExplosionEffectType(ship.ShipType);
        var pa = _BattleEffectSystem.Instance.ShowExplosionEffect(etype, ship.transform.position);
        // Waits frame by frame until the explosion finishes, then removes the ship from the
        // fighting list and hides it rather than destroying it.
        while (pa.isPlaying)
        {
            yield return null;
        }

        _currentFightShips.Remove(ship);
        HideShip(ship);
    }

    private void HideShip(_BattleShip ship)
    {
        if (ship != null)
        {
            ship.transform.gameObject.SetActive(false);
            // Kept in the list so DestoryAllShips can destroy it later.
            _hidedShips.Add(ship);
        }
    }

    private void DestroyShip(_BattleShip ship)
    {
        if (ship != null)
        {
            UnityEngine.Object.Destroy(ship.transform.gameObject);
        }
    }


    public void ShowShipDie(_BattleShip ship)
    {
        StartCoroutine(DoShowShipDie(ship));
    }

    private void StartCoroutine(IEnumerator e)
    {
        Coroutine coroutine = _Scheduler.Instance.StartCoroutine(e);
        _coroutines.Add(coroutine);
    }

    private void OnShow(P_Battle battleLog, Action onFinish = null)
    {
        Reset();
        _camera = Camera.main;
        // Turning the speed line off and on again re-triggers its enable, so it plays from the
        // start for each battle.
        _speedLine.SetActive(false);
        _speedLine.SetActive(true);
        _onFinish = onFinish;
        _battleLog = battleLog;
        _battleUi.Init(_battleLog);
        _battleState = BattleState.Start;

        // Broadcast when playback of a btype 100 log begins, not when it ends.
        if (_battleLog != null && _battleLog.btype == 100)
        {
            EventCenter.Instance.RebelBattleEnd.Broadcast(_battleLog);
        }

        ChooseRandomBattleBg();
    }

    public BattleState GetBattleState()
    {
        return _battleState;
    }

    public void Exit()
    {
        // Clears the log after the reset so Replay has nothing left to play, then returns to the
        // previous scene and runs the finish callback.
        Reset();
        _battleLog = null;
        ReturnToPreScene();
    }
}
