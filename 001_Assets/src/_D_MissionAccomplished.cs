/*
 * Shows a completed mission's type, name and reward items in a small popup with no background
 * blur, and claims the reward when its button is pressed. OnShow clears reward cells left from an
 * earlier showing and stores the mission for the button handler. It then fills the texts, builds
 * one cell per reward entry through ReadReward, scales the panel in from 0.4 and turns the effect
 * on 0.1 s later. The claim button sends the mission's tid to Uinfo.Instance.Mission.GetReward and
 * closes the dialog straight away. OnShow must run before the button is clicked, because the
 * handler reads _missionInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class _D_MissionAccomplished : Dialog
{
    Button _btnGetReward;
    Text _textMissionType;
    Text _textMissionDesc;

    HorizontalLayoutGroup _grid;
    GameObject _itemPref;
    GameObject _effect;
    Transform _root;

    Color _goldColor;
    Color _normalColor;

    /// <summary>
    /// Set by OnShow and read by the claim button handler, so it holds whichever mission was shown
    /// last.
    /// </summary>
    P_Mission _missionInfo;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _btnGetReward = transform.FindButton("Main/ButtonGet");
        _textMissionType = transform.FindText("Main/Text/TextType");
        _textMissionDesc = transform.FindText("Main/Text/TextDesc");
        _grid = transform.Find<HorizontalLayoutGroup>("Main/ScrollRect/ViewPoint/ItemGrid");
        _itemPref = transform.Find<Transform>("Main/ItemPref").gameObject;
        _effect = transform.Find<Transform>("Main/PFB_D_MissionAccomplished_ani").gameObject;
        _root = transform.Find<RectTransform>("Main");
        _goldColor = new Color(1, 0.8f, 0, 1);
        _normalColor = new Color(0, 204, 1, 1);
    }

    public override bool NeedBlurBackground()
    {
        return false;
    }

    public override bool SkipWhenCloseAll()
    {
        return true;
    }

    protected override void OnCreate()
    {
        _btnGetReward.onClick.AddListener(() =>
        {
            // Close runs right after the request is made, outside the empty callback, so the
            // dialog does not wait for a reply.
            Uinfo.Instance.Mission.GetReward(_missionInfo.tid, (data) =>
            {
            });
            Close();
        });
    }

    public void OnShow(P_Mission info)
    {
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 11, 1, 0);
        // Removes every reward cell from a previous showing before ReadReward adds the new ones.
        for (int i = _grid.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(_grid.transform.GetChild(i).gameObject);
        }

        // Hidden here and turned on again by the Delay below, so the effect restarts on each
        // showing.
        _effect.SetActive(false);

        // Stops a pending effect coroutine from an earlier OnShow so it cannot fire during this
        // showing.
        StopAllCoroutines();
        _missionInfo = info;

        var cfg = Cfg.Mission.GetData(info.tid);
        _textMissionType.text = string.Format("[{0}]", info.GetTypeString());
        _textMissionDesc.text = Cfg.Mission.GetName(info.tid);

        ReadReward(cfg.reward);

        // The panel pops from 40% to full size over 0.3 s.
        _root.localScale = Vector3.one * 0.4f;
        _root.DOScale(1, 0.3f);

        Delay(0.1f, () =>
        {
            _effect.SetActive(true);
        });
    }

    IEnumerator DoDelay(float delay, System.Action callback)
    {
        yield return new _WaitForSeconds(delay);
        if (callback != null)
            callback();
    }

    /// <summary>
    /// Starts the coroutine only while the dialog is active in the hierarchy, because
    /// StartCoroutine fails on an inactive object. Otherwise the callback is silently dropped.
    /// </summary>
    void Delay(float delay, System.Action callback)
    {
        if (gameObject.activeInHierarchy)
            StartCoroutine(DoDelay(delay, callback));
    }

    /// <summary>
    /// Parses a comma-separated list of id|count pairs. For example, "5|100,7|2" gives two cells:
    /// item 5 x100 and item 7 x2. Fewer than five entries centre the grid through its pivot, while
    /// five or more pin it to the left edge so extra cells run rightward. A malformed entry makes
    /// int.Parse throw, leaving any cells already built in place.
    /// </summary>
    void ReadReward(string rewardStr)
    {
        string[] itemStrs = rewardStr.Split(',');

        if (itemStrs.Length < 5)
        {
            this._grid.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
        }
        else
        {
            this._grid.GetComponent<RectTransform>().pivot = new Vector2(0f, 0.5f);
        }

        for (int i = 0; i < itemStrs.Length; i++)
        {
            GameObject obj = Object.Instantiate(_itemPref, _grid.transform);
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            Image img = obj.transform.Find("Icon").GetComponent<Image>();
            Text textCount = obj.transform.Find("CountText").GetComponent<Text>();
            Text textName = obj.transform.Find("NameText").GetComponent<Text>();

            _PrizeItemDetail detail = PrzDetail.Create(obj.transform.Find<Transform>("Icon"));

            string[] item = itemStrs[i].Split('|');
            int itemId = int.Parse(item[0]);
            int itemNum = int.Parse(item[1]);
            IItemForShow itemShow = ItemHelper.CreateItemForShow(itemId, itemNum);

            detail.Refresh(itemId, itemNum);
            img.sprite = itemShow.GetIcon();
            textCount.text = "x" + GLobal.NumFormat(itemNum);
            textName.text = itemShow.GetName();
            // Gold rewards get the gold name colour; every other item gets the normal colour.
            textName.color = itemId == (int)ItemId.Gold ? _goldColor : _normalColor;
        }
    }
}
