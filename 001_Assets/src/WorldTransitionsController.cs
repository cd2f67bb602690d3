/*
 * Plays a short transition overlay when the scene switches to World, unless WorldTrigger says to
 * skip it; the root is shown, the listed items are hidden and a sound plays. Update, registered
 * during Init, re-shows the items 0.5 s after the start and hides the root after 3 s. Update runs
 * every frame, so these checks keep applying afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldTransitionsController:IUpdate {
    UnityEngine.GameObject _gameObject = null;
    List<GameObject> _hideWhenTransition = new List<GameObject>();
    float time1;
    float _showDelay = 0.5f;

    public void Init(UnityEngine.GameObject root)
    {
        _gameObject=root;
        Awake();
    }

    void Awake()
    {
        JDBehaviourManager.RegisterUpdateBehaviour(this);
        EventCenter.Instance.SceneSwitch.AddListener((str1, str2) =>
        {
            if (str2 == "World")
            {
                ShowTransitions(WorldTrigger.Inst.CheckSkipWorldEnter());
            }
        });
    }

    public void SetItemVisible(bool tf)
    {
        for (int i = 0; i < _hideWhenTransition.Count; i++)
        {
            _hideWhenTransition[i].SetActive(tf);
        }
    }

    public void ShowTransitions(bool x)
    {
        if (x) { return; }
        _gameObject.SetActive(true);
        SetItemVisible(false);
        time1 = Time.time;
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, (int)SoundType.ID_2016, 1f, 0, 1f, true);
        
    }

    public GameObject gameObject { get { return _gameObject; } }

    public void Update()
    {
        if (Time.time - time1 > _showDelay)//一段时间后出现
        {
            SetItemVisible(true);
        }

        if (Time.time - time1 > 3f)
        {
            _gameObject.SetActive(false);
        }
    }
}
