/// <summary>
/// List row for one tech-clone config entry. OnCreate looks up the child widgets first, and Init
/// must come after it. Init shows exactly one of three things by state: the activated marker, the
/// activate button or the not-reached marker. It then fills the name with progress, the description
/// and the attribute lines. The activate button's handler sends a request only for entries in the
/// Unlock state, using the ship id and entry id that Init stored.
/// </summary>
public class _TechCloneItem : ListItem
{
    UnityEngine.GameObject _objActived;
    UnityEngine.GameObject _objNotReach;
    UnityEngine.UI.Button _btnActive;
    UnityEngine.UI.Text _textName;
    UnityEngine.UI.Text _textConditions;
    UnityEngine.UI.Text[] _textAttri;

    TechCloneStateType _activeState;

    cfg_ship_tech_clone _shipTechClone;

    public void Init(cfg_ship_tech_clone techclone, TechCloneStateType activeState)
    {
        _activeState = activeState;
        _shipTechClone = techclone;
        _objActived.SetActive(_activeState == TechCloneStateType.Actived);
        _btnActive.gameObject.SetActive(_activeState == TechCloneStateType.Unlock);
        _objNotReach.SetActive(_activeState == TechCloneStateType.Lock);


        // Progress appears after the name as done over finish. For example, done 2 and finish 5
        // gives "Shield (2 / 5)".
        _textName.text = string.Format("{0} ({1} / {2})", techclone.name, techclone.done, techclone.finish);
        _textConditions.text = techclone.desc;
        var attri = techclone.GetAttri();

        // All four attribute lines are blanked first, so a reused row shows no leftover text from
        // an entry with more attributes.
        for (int i = 0, count = _textAttri.Length; i < count; i++)
        {
            _textAttri[i].text = "";
        }

        int index = 0;
        foreach (var item in attri)
        {
            // Each attribute fills the next line in iteration order as its key plus its value in
            // green rich text. For example, key Attack and value 10 gives "Attack: +10" with the
            // number in green.
            _textAttri[index].text = item.Key + ": <Color=#00ff66ff>+" + item.Value + "</Color>";
            index++;
        }
    }

    void ActiveTechClone()
    {
        if (_activeState != TechCloneStateType.Unlock)
        {
            return;
        }

        Uinfo.Instance.ShipYard.ActiveTechClone(_shipTechClone.ship_id, _shipTechClone.id, () =>
        {
        });
    }

    public override void OnCreate()
    {
        _objActived = transform.Find("Actived").gameObject;
        _objNotReach = transform.Find("UnActive").gameObject;
        _btnActive = transform.FindButton("Button");
        _btnActive.onClick.AddListener(ActiveTechClone);
        _textName = transform.FindText("Name");
        _textConditions = transform.FindText("Condition");
        _textAttri = new UnityEngine.UI.Text[]
        {
            transform.FindText("Inf_Text/Text1"),
            transform.FindText("Inf_Text/Text2"),
            transform.FindText("Inf_Text/Text3"),
            transform.FindText("Inf_Text/Text4")
        };
    }
}
