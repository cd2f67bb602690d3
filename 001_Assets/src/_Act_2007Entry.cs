/*
 * Entry button for activity 2007 in the City view. It is shown while Act.LuckyRoll is within its
 * duration, and its remind marker is shown while the activity info reports available. Visibility
 * is rechecked on UpdateActivityUI events for 2007, and the marker on every player item update.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Act_2007Entry : JDBehaviour {
    [SerializeField]
    Button _btnEntry;
    [SerializeField]
    GameObject _remind;

    /// <summary>
    /// Fetched once in Awake; if it is null, the remind marker stays hidden and clicks do nothing.
    /// </summary>
    ActivityInfo _actInfo;
    public override void Awake()
    {
        _actInfo = ActivityManager.Instance.GetActivityInfo(2007);
        _btnEntry = transform.Find<Button>("Top/Btn_Entry");
        _remind = transform.Find("Top/Btn_Remind").gameObject;

        this.gameObject.GetComponent<Canvas>().worldCamera = GameSceneLoading.Instance._menuCamera;

        BelowDialogVisibility.Create(this.gameObject, "City");
        InitEvent();
        CheckOpen();
    }

    void InitEvent()
    {
        EventCenter.Instance.UpdateActivityUI.AddListener(aid =>
        {
            if (aid == 2007)
            {
                CheckOpen();
            }
        });

        EventCenter.Instance.UpdatePlayerItem.AddListener(RefreshRemind);

        _btnEntry.onClick.AddListener(() =>
        {
            if(_actInfo != null)
                (DialogManager.Show<_D_Activity>() as _D_Activity).OnShow(2007);
        });
    }


    void CheckOpen()
    {
        BelowDialogVisibility vis = BehaviourExtensions.GetBehaviour<BelowDialogVisibility>(this.gameObject);
        // Visibility comes from Act.LuckyRoll's duration, while the click and remind use the info
        // looked up for 2007.
        if (ActivityManager.Instance.IsActDuration(Act.LuckyRoll))
        {
            vis.SetActive(true);
        }
        else
        {
            vis.SetActive(false);
        }
        // Rechecking the remind marker here also covers the first call from Awake.
        RefreshRemind();
    }

    void RefreshRemind()
    {
        if (_actInfo != null && _actInfo.IsAvaliable())
        {
            _remind.SetActive(true);
        }
        else
        {
            _remind.SetActive(false);
        }
    }
}
