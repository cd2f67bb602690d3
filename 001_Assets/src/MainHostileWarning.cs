/*
 * Shows a scrolling warning line for each hostile fleet attacking the player's base. It starts
 * with the known fleets sorted by creation time, keeps the list current from attack and delete
 * events, and hides itself when the list is empty. Each scroll pass shows the next fleet in turn
 * and chains into the next pass when its tween ends. A per-second tick refreshes the countdown and
 * drops any fleet whose end time has passed, and a click switches to the world scene and opens the
 * join-battle dialog.
 */
using DG.Tweening;
using System.Collections.Generic;

using S = System;
public class MainHostileWarning : JDBehaviour {
    UnityEngine.UI.Text textWarning;
    UnityEngine.UI.Button btnMain;
    DG.Tweening.Tweener tweener;

    List<P_FleetAction_common> hostileFleets = new List<P_FleetAction_common>();
    int curHostileIndex = -1;

    public override void Awake() {
        textWarning = UguiExtension.FindText(transform, "Mask/Text_Warning", true);

        btnMain = UguiExtension.FindButton(transform, "Btn_Main", true);
        btnMain.onClick.AddListener(OnClick_btnMain);

        TimeManager.Instance.TimePassSecond += OnUpdateSecond;

        WorldFleetInfo.Inst.onHostileAttack += OnHostileAttack;
        WorldFleetInfo.Inst.onHostileDelete += OnHostileDelete;

        hostileFleets = WorldFleetInfo.Inst.GetHostileFleesInfo();
        // Ascending by creation timestamp, so the oldest fleet comes first.
        hostileFleets.Sort((a, b) => {
            if (a.GetCreateTs() < b.GetCreateTs()) return -1;
            if (a.GetCreateTs() == b.GetCreateTs()) return 0;
            return 1;
        });
        PostHostileFleetUpdated();
    }

    P_FleetAction_common GetFleetByIndex(int index) {
        if (index >= 0 && index < hostileFleets.Count) {
            return hostileFleets[index];
        }
        return null;
    }

    /// <summary>
    /// Wraps around the list: with 3 fleets, -1 gives 0, 0 gives 1 and 2 gives 0; an empty list
    /// gives -1.
    /// </summary>
    int GetNextIndex(int curIndex) {
        if (hostileFleets.Count == 0) {
            return -1;
        }

        if (curIndex >= hostileFleets.Count - 1) {
            return 0;
        }

        return (curIndex + 1);
    }

    /// <summary>
    /// A fleet whose id is already listed is removed and the new one appended, so updated fleets
    /// move to the end of the rotation.
    /// </summary>
    void OnHostileAttack(P_FleetAction_common fleet) {
        for (int i = 0; i < hostileFleets.Count; i++) {
            var oldFleet = hostileFleets[i];
            if (oldFleet.GetIdCode() == fleet.GetIdCode()) {
                hostileFleets.RemoveAt(i);
            }
        }

        hostileFleets.Add(fleet);
        PostHostileFleetUpdated();
    }

    void OnHostileDelete(P_FleetAction_common fleet) {
        for (int i = 0; i < hostileFleets.Count; i++) {
            var oldFleet = hostileFleets[i];
            if (oldFleet.GetIdCode() == fleet.GetIdCode()) {
                hostileFleets.RemoveAt(i);
            }
        }

        PostHostileFleetUpdated();
    }

    void PostHostileFleetUpdated() {
        if (hostileFleets.Count > 0) {
            WarningUI.ShowAttackWarning();
        } else {
            WarningUI.CloseAttackWarning();
        }

        // An empty list hides the object and resets the index; otherwise the scroll restarts on
        // the next fleet.
        bool active = UpdateActive();
        if (!active) {
            curHostileIndex = -1;
            return;
        }

        PlayScrollEffect();
    }

    bool UpdateActive() {
        int count = hostileFleets.Count;
        bool active = (count > 0);
        gameObject.SetActive(active);
        return active;
    }

    void PlayScrollEffect() {
        curHostileIndex = GetNextIndex(curHostileIndex);
        if (curHostileIndex < 0) {
            return;
        }

        var fleet = GetFleetByIndex(curHostileIndex);
        if (fleet == null) {
            return;
        }

        var startPos = fleet.GetStartPos();
        // The countdown is clamped at 0, so a past end time shows zero.
        textWarning.text = "<Color=#ff3333ff>[" + Lang.Get("警报") + "]</Color> " +
            string.Format(Lang.Get("{0}[{1},{2}]进攻我的基地"), fleet.atk_uname, startPos.x, startPos.y) + " " + GLobal.TimeFormat(S.Math.Max(0, fleet.GetEndTs() - TimeManager.ServerTimestamp), false, true);

        // Killing the previous tween keeps a single chain of scroll passes running.
        if (tweener != null) {
            tweener.Kill();
        }

        var target = textWarning.transform;

        var pos = target.localPosition;
        pos.x = 688;
        target.localPosition = pos;

        // Starts at x 688 and moves left until the text's whole width has passed, taking 6 seconds
        // at constant speed; completion starts the next pass.
        tweener = target.DOLocalMoveX(-textWarning.preferredWidth, 6).SetEase(Ease.Linear);
        tweener.OnComplete(PlayScrollEffect);
    }

    void OnClick_btnMain() {
        var fleet = GetFleetByIndex(curHostileIndex);
        if (fleet != null) {
            _GameSceneManager.Instance.SwitchScene("World");
            WorldTrigger.Inst.SetNextTargetPos(fleet.GetEndCid());
            // After the scene switch, the map around the player's castle is requested and the
            // dialog opens with the first result.
            WorldNetwork.Inst.getLocalMapByPos(Uinfo.Instance.Player.Info.castle_id, false, (data, _action) => {
                DialogManager.Show<_D_JoinBattle>().OnShow(data[0]);
            });
        }
    }

    void OnUpdateSecond(long ts) {
        if (curHostileIndex < 0) {
            return;
        }

        var fleet = GetFleetByIndex(curHostileIndex);
        if (fleet == null) {
            return;
        }

        long timeLeft = fleet.GetEndTs() - ts;
        if (timeLeft >= 0) {
            var startPos = fleet.GetStartPos();
            textWarning.text = "<Color=#ff3333ff>[" + Lang.Get("警报") + "]</Color> " +
                string.Format(Lang.Get("{0}[{1},{2}]进攻我的基地"), fleet.atk_uname, startPos.x, startPos.y)
                + " " + GLobal.TimeFormat(timeLeft, false, true);
        } else {
            // A negative remaining time removes the fleet as if a delete event had arrived.
            OnHostileDelete(fleet);
        }
    }
}
