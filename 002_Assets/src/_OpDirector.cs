/*
 * Plays the opening sequence, showing view objects one at a time. Each view is paired in order
 * with an ActionList whose actions are scheduled on a JDTimeLine ticked from Update. Every time a
 * view becomes active, OnStartNewScene loads the next unused ActionList, so each segment's actions
 * drive its subtitles, the next view switch and the end. Subtitle text and dubbing ids come from
 * tables keyed by the user's state. Finishing, by skip or by the end action, fades to black,
 * unloads the OP scene and calls the callback given to SetOnFinish.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class _OpDirector : MonoBehaviour {

    [Serializable]
    internal enum SceneSwitchMode
    {
        Immediate,
        Gradual
    }

    /// <summary>
    /// One segment's schedule. Each action's time is handed to JDTimeLine as is.
    /// </summary>
    [Serializable]
    internal class ActionList
    {
        public SceneSwitchAction _sceneAction = null;
        public EndOpAction _endOpAction = null;
        public SubTitleAction[] _subtitleActions = new SubTitleAction[0];
    }

    [Serializable]
    internal class SceneSwitchAction{
        public float time;
        public int sceneIndex;
        public SceneSwitchMode switchMode;
        public bool doClear;
        /// <summary>
        /// The returned action reads the static Instance when it runs. Start sets Instance before
        /// any timeline exists.
        /// </summary>
        public Action Create()
        {
            return () =>
            {
                _OpDirector.Instance.SwitchScene(this.sceneIndex, this.switchMode, this.doClear);
            };
        }
    }

    [Serializable]
    internal class SubTitleAction
    {
        public float time;
        public float maxTime;
        public float waitTime;
        /// <summary>
        /// Indexes into the line and sound tables for the current state. With the five-entry tables
        /// built in Awake, valid values are 0 to 4.
        /// </summary>
        public int[] lineIndexs = new int[0];
        private string[] lines;
        private int[] dubbing;
        public Action Create()
        {
            return () =>
            {
                // Lines are looked up when the action fires rather than when it is created, so
                // they follow ustate at that moment.
                this.lines = new string[this.lineIndexs.Length];
                this.dubbing = new int[this.lineIndexs.Length];
                for (int i = 0; i < this.lineIndexs.Length; i++)
                {
                    this.lines[i] = _OpDirector.Instance._linesCfg[_OpDirector.Instance.ustate][this.lineIndexs[i]];
                    this.dubbing[i] = _OpDirector.Instance._soundCfg[_OpDirector.Instance.ustate][this.lineIndexs[i]];
                }
                _OpDirector.Instance._subTitle.GetComponent<_SubTitle>().SetLines(this.lines, this.dubbing, this.maxTime, this.waitTime);
            };
        }
    }

    [Serializable]
    internal class EndOpAction
    {
        public float time;
        public Action Create()
        {
            return () =>
            {
                _OpDirector.Instance.OnFinishOP();
            };
        }
    }

    [SerializeField]
    private GameObject[] _views = new GameObject[0];
    [SerializeField]
    private Image _curtain;
    [SerializeField]
    private Text _subTitle;
    [SerializeField]
    private Button _btnSkip;
    [SerializeField]
    private ActionList[] _timeLineLists = new ActionList[0];
    private bool _isFinish;
    private int _curIndex;
    private Action _onFinish;
    /// <summary>
    /// Keyed by states 1 to 3. The empty arrays are replaced in Awake.
    /// </summary>
    internal Dictionary<int, string[]> _linesCfg = new Dictionary<int, string[]> { { 1, new string[0] }, { 2, new string[0] }, { 3, new string[0] } };
    internal Dictionary<int, int[]> _soundCfg = new Dictionary<int, int[]> { { 1, new int[0] }, { 2, new int[0] }, { 3, new int[0] } };
    private JDTimeLine _timeLine;
    /// <summary>
    /// Index of the next ActionList to schedule. Each list is used once.
    /// </summary>
    private int _timeLineIndex;
    /// <summary>
    /// Defaults to 3 unless User.Recomend provides a state. It selects the line and sound tables.
    /// </summary>
    internal int ustate = 3;
    internal string uname = "defalut";
    public static _OpDirector Instance;
    public bool DisableClear;
    public int SyncCount;
    public int MaxFrameNum;

    void Awake()
    {
        if (User.Recomend != null)
        {
            ustate = User.Recomend.Info.state;
            uname = User.Recomend.Info.name;
        }
        // The last line of each table is formatted with uname as argument 0.
        _linesCfg[1] = new string[] { Lang.Get("星元历220年，帝国、联盟、共和国集结舰队，准备争夺宇宙霸权…"), Lang.Get("战争一触即发,为抢夺先机,我率领帝国护卫群向联盟舰队发动袭击…"), Lang.Get("胜利在即，共和国的驱逐舰群却偷袭了我军后方,我们的航母舰队损失惨重，战场形势愈发严峻…"), Lang.Get("腹背受敌,我与帝国将士奋死反抗，但寡不敌众，几乎全军覆没…"), string.Format(Lang.Get("混乱中，副官雪儿驾驶救生舱带我逃离了战场，帝国的荣光誓将卷土重来…"), uname) };
        _linesCfg[2] = new string[] { Lang.Get("星元历220年，帝国、联盟、共和国集结舰队，准备争夺宇宙霸权…"), Lang.Get("战争一触即发,为抢夺先机,我率领联盟护卫群向帝国舰队发动袭击…"), Lang.Get("胜利在即，共和国的驱逐舰群却偷袭了我军后方,我们的航母舰队损失惨重，战场形势愈发严峻…"), Lang.Get("腹背受敌,我与联盟将士奋死反抗，但寡不敌众，几乎全军覆没…"), string.Format(Lang.Get("混乱中，副官雪儿驾驶救生舱带我逃离了战场，联盟的古老精神继续传承…"), uname) };
        _linesCfg[3] = new string[] { Lang.Get("星元历220年，帝国、联盟、共和国集结舰队，准备争夺宇宙霸权…"), Lang.Get("战争一触即发,为抢夺先机,我率领共和国护卫群向联盟舰队发动袭击…"), Lang.Get("胜利在即，联盟的驱逐舰群却偷袭了我军后方,我们的航母舰队损失惨重，战场形势愈发严峻…"), Lang.Get("腹背受敌，我与共和国将士奋死反抗，但寡不敌众，几乎全军覆没…"), string.Format(Lang.Get("混乱中，副官雪儿驾驶救生舱带我逃离了战场，共和国的民主与和平必会重现…"), uname) };
        // Sound ids pair by position with the lines above. The first id is shared by all three
        // states.
        _soundCfg[1] = new int[] { 52, 48, 49, 50, 51 };
        _soundCfg[2] = new int[] { 52, 58, 59, 60, 61 };
        _soundCfg[3] = new int[] { 52, 53, 54, 55, 56 };
    }

    void Start () 
    {
        // Instance is set here, before the first timeline is built, because every action closure
        // reads it.
        _OpDirector.Instance = this;
        _btnSkip.onClick.AddListener(() =>
        {
            this.OnFinishOP(true);
        });
        _subTitle.gameObject.SetActive(false);
        // _curIndex is still 0 here, so the immediate path just shows view 0 and schedules the
        // first ActionList.
        SwitchScene(_curIndex, SceneSwitchMode.Immediate, false);
    }
	
	void Update () 
    {
        if (_timeLine != null)
        {
            _timeLine.Update();
        }
	}

    private void SwitchScene(int index, SceneSwitchMode mode, bool doClear)
    {
        switch (mode)
        {
            case SceneSwitchMode.Gradual:
                this.SwitchViewWithTransition(index, doClear);
                break;
            case SceneSwitchMode.Immediate:
                this.SwitchViewImmediately(index, doClear);
                break;
        }
    }

    private void SwitchViewWithTransition( int index, bool doClear)
    {
        // The curtain fades to black over 1.5 s, the views swap once it is fully black, and then
        // it fades back over 1.5 s. The new segment's timeline therefore starts 1.5 s after the
        // switch begins.
        GameObject curview = _views[_curIndex];
        GameObject view = _views[index];

        _curtain.color = new Color(0, 0, 0, 0);
        var tween = _curtain.DOFade(1, 1.5f);
        tween.Pause();
        tween.OnComplete(() =>
        {
            curview.SetActive(false);
            // When doClear is set, battle effects are cleared between views unless DisableClear is
            // set.
            if (doClear)
            {
                ClearLayer();
            }            
            view.SetActive(true);
            _curIndex = index;
            this.OnStartNewScene();
        });

        var tween2 = _curtain.DOFade(0, 1.5f);
        tween2.Pause();

        Sequence s = DOTween.Sequence();
        s.Append(tween);
        s.Append(tween2);

        
    }

    private void SwitchViewImmediately(int index, bool doClear)
    {
        // Using the same index only shows the view and schedules the next segment, without
        // clearing.
        if (_curIndex == index)
        {
            _views[index].SetActive(true);
            this.OnStartNewScene();
            return ;
        }
        // The curtain is made fully transparent, so an immediate switch shows the new view without
        // any overlay.
        _curtain.color = new Color(0, 0, 0, 0);
        GameObject curview = _views[_curIndex];
        GameObject view = _views[index];
        curview.SetActive(false);
        if (doClear)
        {
            this.ClearLayer();
        }
        view.SetActive(true);
        _curIndex = index;
        this.OnStartNewScene();
    }

    public void SetOnFinish(Action callback)
    {
        _onFinish = callback;
    }

    private void OnFinishOP(bool isSkip = false)
    {
        // Only the first call takes effect, whether it comes from skip or from the end action.
        if (_isFinish)
        {
            return;
        }
        // Logs the uid and whether the user skipped.
        PlatformSdk.GetInstance().PlatformLogEvent("_tdFinishOP", User.Uid + "|" + isSkip);
        AudioManager.Instace.StopSound(AudioType.AS_Role, 0.25f);
        // Dropping the timeline stops Update from firing any remaining actions.
        this._timeLine = null;
        _isFinish = true;
        _curtain.color = new Color(0, 0, 0, 0);
        var tween = _curtain.DOFade(1, 1f);
        tween.OnComplete(() =>
        {
            // The OP scene unloads only after the 1 s fade to black completes, and the finish
            // callback runs right after.
            SceneManager.UnloadSceneAsync(SceneManager.GetSceneByName("OP"));
            if (_onFinish != null)
            {
                _onFinish();
            }

        });
    }

    private void ClearLayer()
    {
        if (!DisableClear)
        {
            _BattleEffectSystem.Instance.Clear();
        }
    }

    private void OnStartNewScene()
    {
        // Once the last ActionList is used, further view changes schedule nothing.
        if (this._timeLineIndex < this._timeLineLists.Length)
        {
            // One timeline is reused, and Clear drops the previous segment's entries.
            if (this._timeLine == null)
            {
                this._timeLine = new JDTimeLine();
            }
            else
            {
                this._timeLine.Clear();
            }
            var actionList = this._timeLineLists[this._timeLineIndex];
            //先处理 场景切换时间轴,否则 subtitle time 时间轴
            if (actionList._sceneAction != null && actionList._sceneAction.time > 0f)
            {
                // Only a positive time schedules the next view switch. Without one, this segment
                // never advances by itself.
                this._timeLine.Add(new JDTimeLineArg()
                {
                    Time = actionList._sceneAction.time,
                    Callback = actionList._sceneAction.Create()
                });
            }
            // Subtitle actions are added whatever their time, including 0.
            for (int i = 0; i < actionList._subtitleActions.Length; i++)
            {
                this._timeLine.Add(new JDTimeLineArg()
                {
                    Time = actionList._subtitleActions[i].time,
                    Callback = actionList._subtitleActions[i].Create()
                });
            }
            // 开场动画结束时间轴
            if (actionList._endOpAction != null && actionList._endOpAction.time > 0f)
            {
                // The end action likewise needs a positive time. When it fires, it calls
                // OnFinishOP.
                this._timeLine.Add(new JDTimeLineArg()
                {
                    Time = actionList._endOpAction.time,
                    Callback = actionList._endOpAction.Create()
                });
            }
            this._timeLine.Start();


            // The index is advanced after scheduling, so the next view change picks up the
            // following list.
            this._timeLineIndex++;
        }
    }
}
