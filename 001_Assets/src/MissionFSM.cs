/*
 * Drives one mission's guide steps: OnCreate reads the mission config and builds the chained flows
 * from its create string, then starts the first. OnFinish deletes those flows and lets
 * MissionUtils drop its click-started flows for this mission.
 */
using System.Collections.Generic;

public class MissionFSM {
    public int Mid;
    public bool Finished;
    public bool HasMission;
    private cfg_mission _cfg;

    private List<GuideFlow> _createFlows = new List<GuideFlow>(4);

    public void OnCreate() {
        _cfg = Cfg.Mission.GetData(Mid);
        string str = _cfg.create ?? "";
        _createFlows = MissionUtils.CreateFlowsByString(str, Mid);
        // Only the first flow is executed here; the following flows start through the finish
        // callbacks linked in CreateFlowsByString.
        if (_createFlows.Count > 0) {
            _createFlows[0].Execute();
        }
    }

    public void OnFinish() {
        ClearCreateFlows();
        MissionUtils.OnMissionFinished(Mid);
    }

    public void OnDelete() {

    }

    private void ClearCreateFlows() {
        // Deletes each flow before the list is emptied, so a flow that is still running is torn
        // down rather than just dropped.
        for (int i = 0, count = _createFlows.Count; i < count; i++) {
            _createFlows[i].Delete();
        }
        _createFlows.Clear();
    }
}
