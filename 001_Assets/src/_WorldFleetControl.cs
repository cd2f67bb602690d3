/*
 * Keeps the shown fleet objects in step with fleet records from WorldFleetInfo. Awake registers
 * the per-frame Update, and Start fetches the first list and version. Each Update drops expired
 * records and pulls a newer list when WorldFleetInfo reports one. If flagged, it then rebuilds:
 * every record is shown or hidden by distance and limits, and fleets whose stamp trails _fleetVer
 * are deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class _WorldFleetControl : IUpdate
{
    ObjectGroup Obj;
    public List<P_FleetAction_common> _myFleetsInfo = new List<P_FleetAction_common>();
    public List<_Fleet> _fleets = new List<_Fleet>();
    /// <summary>
    /// Each shown fleet is stamped with this version, so CleanFleetsByVer can find the fleets the
    /// latest rebuild left untouched.
    /// </summary>
    private int _fleetVer = 0;
    public UnityEngine.GameObject gameObject { get { return Obj.gameObject; } }
    [UnityEngine.SerializeField]
    UnityEngine.GameObject _fleetMod;
    [UnityEngine.SerializeField]
    UnityEngine.Transform _mainRoot;
    public void Init(ObjectGroup obj)
    {
        this.Obj = obj;
        _fleetMod = JDResources.Load<UnityEngine.GameObject>("FleetRoot");
        _mainRoot = obj.Get<UnityEngine.Transform>("UnitAnchor");
    }

    private void CleanAll()
    {
        
    }
	// Use this for initialization
	public void Awake () {
        JDBehaviourManager.RegisterUpdateBehaviour(this);
        EventCenter.Instance.Logout.AddListener(CleanAll);
	}
	public void Start () {
        WorldFleetInfo.Inst.RefreshInfo((List<P_FleetAction_common> list, int ver) =>
        {
            // Stores the fetched list and version, then flags a rebuild for the next Update.
            _fleetVer = ver;
            _myFleetsInfo = list;
            SetUpdate();
        });
	}

    private void AddFleet(P_FleetAction_common p)
    {
        UnityEngine.GameObject g = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(_fleetMod);
        g.transform.SetParent(_mainRoot);

        _Fleet fleet = new _Fleet();
        fleet.InitObj(g.GetComponent<ObjectGroup>());
        fleet.SetFleetInfo(p, _fleetVer);
        _fleets.Add(fleet);
    }

    /// <summary>
    /// Removes only the first fleet for which IsSameFleet returns 1.
    /// </summary>
    private void DeleteFleet(P_FleetAction_common p)
    {
        for (int i = 0; i < _fleets.Count; i++)
        {
            if (WorldFleetInfo.IsSameFleet(p, _fleets[i].GetFleetInfo()) == 1)
            {
                DeleteFleet(_fleets[i]);
                break;
            }
        }
    }

    public void DeleteFleet(_Fleet fleet)
    {
        _fleets.Remove(fleet);
        fleet.Delete();
    }

    private void ShowFleet(P_FleetAction_common p)
    {
        bool _add = true;
        // The loop runs over a copy because DeleteFleet removes from _fleets mid-loop. A result of
        // 1 restamps the fleet and blocks the add, 0 deletes the fleet, and any other value leaves
        // it.
        _fleets.ToList().ForEach((fleet)=> {
            int c = WorldFleetInfo.IsSameFleet(p, fleet.GetFleetInfo());
            if (c == 1)
            {
                fleet.SetVer(_fleetVer);
                _add = false;
            }
            else if (c == 0)
            {
                DeleteFleet(fleet);
            }
        });
        if (_add)
        {
            AddFleet(p);
        }
    }
    
    void CleanFleetsByVer()
    {
        // Walks backwards so that removals do not shift entries not yet visited.
        for (int i = _fleets.Count - 1; i >= 0; i--)
        {
            if (_fleets[i].Ver() < _fleetVer)
            {
                DeleteFleet(_fleets[i]);
            }
        }
    }
    private void HideFleet(P_FleetAction_common p)
    {
        _fleets.ToList().ForEach((fleet) =>
        {
            // Matches on GetIdCode, so every shown fleet with the same id and type is removed.
            if (p.GetIdCode() == fleet.GetFleetInfo().GetIdCode())
            {
                DeleteFleet(fleet);
            }
        });
    }

    const int _MAX_LINE = 25;

    private bool CheckFLeetShow(P_FleetAction_common _fActionInfo)
    {
        // Only paths passing within 25 of the player qualify. Within that, the player's own or
        // targeted fleets show; others show while at most _MAX_LINE fleets exist, and beyond that
        // only if a fleet's GetBid equals this id.
        if (WorldPositionCul.DisPoint2Line_2(WorldPosition.Inst.Position(), _fActionInfo.GetStartPos(), _fActionInfo.GetEndPos()) <= 25 )
        {
            if (_fActionInfo.GetUid() == User.Uid || _fActionInfo.GetTgtUid() == User.Uid)
            {
                return true;
            }
            else if(_fleets.Count <= _MAX_LINE)
            {
                return true;
            }
            else
            {
                foreach (var item in _fleets)
                {
                    if (item.GetBid() == _fActionInfo.GetId())
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    void CheckShowAction()
    {
        for (int i = 0; i < _myFleetsInfo.Count; i++)
        {
            if (CheckFLeetShow(_myFleetsInfo[i]))
            {
                ShowFleet(_myFleetsInfo[i]);
            }
            else
            {
                HideFleet(_myFleetsInfo[i]);
            }
        }
        // Runs after the show pass, so fleets stamped with _fleetVer survive and leftovers from
        // older lists are deleted.
        CleanFleetsByVer();
        _needUpdate = false;
    }

    private bool _needUpdate = false;
    public void SetUpdate()
    {
        _needUpdate = true;
    }

    void CheckOutTimeFLeets()
    {
        long time = TimeManager.ServerTimestamp;
        if (_myFleetsInfo.Count > 0)
        {
           
            for (int i = 0; i < _myFleetsInfo.Count; i++)
            {
                P_FleetAction_common _myFleetInfo = _myFleetsInfo[i];
                // An expired record is removed along with its shown fleet, and i steps back so
                // that the next record is not skipped.
                if (_myFleetInfo.GetEndTs() < time)
                {
                    DeleteFleet(_myFleetsInfo[i]);
                    _myFleetsInfo.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    public void Update()
    {
        CheckOutTimeFLeets();
        if (WorldFleetInfo.Inst.CheckNeedUpdate(_fleetVer))
        {
            _myFleetsInfo = WorldFleetInfo.Inst.GetFleetsInfo();
            _fleetVer =WorldFleetInfo.Inst. GetFleetUpdVer();
            SetUpdate();
        }
        // The rebuild runs only when flagged by Start, a newer version or SetUpdate;
        // CheckShowAction clears the flag.
        if (_needUpdate)
        {
            CheckShowAction();
        }
    }
}
