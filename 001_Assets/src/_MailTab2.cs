/*
 * Shows scouting mails in one of two ways. A ScoutSuccess mail's params are parsed as a JSON
 * P_SpyMail and fill the success view with resources, troop count, ship lists or an info note. Any
 * other type fills the failure view from mail config, and the target cell id is taken from the
 * coordinates written in its params. OnShowScout shows a P_SpyMail directly and hides the
 * delete/share row. `_info`, `_spyMail` and `_cid` are shared between the show methods and the
 * rescout buttons. ReScout looks up the map at `_cid`, and then either jumps to World and opens
 * the reconnaissance dialog or alerts that the target fled.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using LitJson;
using System.Text.RegularExpressions;
using UnityEngine.UI;

/// <summary>
/// 侦查
/// </summary>
public class _MailTab2:MailTab
{
  private Text _textMetal;
  private Text _textCrystal;
  private Text _textEnergy;
  private Text _textSoldierNum;
  private Text _textTitle;
  private Text _textTitleResult;
  private Text _textContent;

  private GameObject _failView;
  private GameObject _successView;
  private Transform _successContent;

  private GameObject _resObj;
  private GameObject _soldierObj;
  private GameObject _mainShipObj;
  private GameObject _defenseShipObj;

  private Button _btnDelOneEmail;//单独删
  private Button _btnDelOneEmail2;//单独删
  private Button _btnReScout;//侦察
  private Button _btnReScout2;//侦察
  private Button _btnShare;//分享
  private GameObject _BtnDeleShare;//侦察胜利

  private P_Mail _info;
  private P_SpyMail _spyMail;
  /// <summary>
  /// Target cell id; 0 means none is known, and then both rescout buttons do nothing.
  /// </summary>
  private int _cid;//cid
  private _MailScoutShip _mainShip;
  private _MailScoutShip _defenseShip;
  private _MailSpyInfoNote _mailSpyInfoNote;
  /// <summary>
  /// First map unit found by the latest ReScout lookup; ShowScout reads it after the world jump.
  /// </summary>
  private P_WorldUnitInfo _energyPosInfo; //能量块信息

  public _MailTab2(Transform trans) : base(trans)
  {
    // Child 04 holds the main ships and child 03 the defense ships; the GameObjects for the same
    // children are toggled below.
    _mainShip = new _MailScoutShip(transform.Find<Transform>("SuccessView/Viewport/Content/04"));
    _defenseShip = new _MailScoutShip(transform.Find<Transform>("SuccessView/Viewport/Content/03"));
    _mailSpyInfoNote = new _MailSpyInfoNote(transform.Find<Transform>("SuccessView/Viewport/Content/05"));
    _textMetal = transform.Find<Text>("SuccessView/Viewport/Content/01/Text_res/Text_metal");
    _textCrystal = transform.Find<Text>("SuccessView/Viewport/Content/01/Text_res/Text_crystal");
    _textEnergy = transform.Find<Text>("SuccessView/Viewport/Content/01/Text_res/Text_energy");
    _textSoldierNum = transform.Find<Text>("SuccessView/Viewport/Content/02/Text_soldier");
    _textTitle = transform.Find<Text>("Text_title");
    _textTitleResult = transform.Find<Text>("FailView/view/Text_title");
    _textContent = transform.Find<Text>("FailView/view/Text_content");
    _failView = transform.Find<Transform>("FailView").gameObject;
    _successView = transform.Find<Transform>("SuccessView").gameObject;
    _successContent = transform.Find<Transform>("SuccessView/Viewport/Content");
    _resObj = transform.Find<Transform>("SuccessView/Viewport/Content/01").gameObject;
    _soldierObj = transform.Find<Transform>("SuccessView/Viewport/Content/02").gameObject;
    _mainShipObj = transform.Find<Transform>("SuccessView/Viewport/Content/04").gameObject;
    _defenseShipObj = transform.Find<Transform>("SuccessView/Viewport/Content/03").gameObject;
    _btnDelOneEmail = transform.Find<Button>("FailView/Btn/Btn_dele1");
    _btnDelOneEmail2 = transform.Find<Button>("SuccessView/BtnDele/Btn_dele2");
    _btnReScout = transform.Find<Button>("FailView/Btn/Btn_ReScout");
    _btnReScout2 = transform.Find<Button>("SuccessView/BtnDele/Btn_reScout");
    _btnShare = transform.Find<Button>("SuccessView/BtnDele/Btn_share");
    _BtnDeleShare = transform.Find<Transform>("SuccessView/BtnDele").gameObject;
  }

  public override void OnCreateMono()
  {
    _mainShip.OnCreateMono();
    _defenseShip.OnCreateMono();
    _mailSpyInfoNote.OnCreateMono();
    _btnDelOneEmail.onClick.AddListener(EventCenter.Instance.DeleteCurrentMail.Broadcast);
    _btnDelOneEmail2.onClick.AddListener(EventCenter.Instance.DeleteCurrentMail.Broadcast);
    _btnReScout.onClick.AddListener(() =>
    {
      // In the failure view the target name is parsed out of the raw mail params by GetName.
      if (_cid != 0)
      {
        string name = GetName(_info.@params);
        ReScout(name);
      }
    });
    _btnReScout2.onClick.AddListener(() =>
    {
      // In the success view the name comes from the parsed spy data instead, so that data must
      // exist.
      if (_cid != 0 && _spyMail != null)
      {
        string name = _spyMail.enemy_info.uname;
        ReScout(name);
      }
    });
    //分享
    _btnShare.onClick.AddListener(() =>
    {
      IShareToChat.CreatShareInfo(ShareType.ScoutMail).ShareOnClick(_info.mid);
    });
  }

  public override void OnShow(P_Mail info)
  {
    _info = info;
    if (info.mtype == MailType.ScoutSuccess) //侦查成功
    {
      // Success-mail params are JSON of a P_SpyMail.
      _spyMail = JsonMapper.ToObject<P_SpyMail>(_info.@params);
      SetScoutSuccessUI();
    }
    else
    {
      SetScoutedUI();
    }
    // Mails opened from the list keep their delete/share row.
    _BtnDeleShare.SetActive(true);
  }

  //告诉外部已创建实例调用这个方法
  public void OnShowScout(P_SpyMail spyMail)
  {
    // No P_Mail comes with this data, so the delete/share row is hidden.
    _spyMail = spyMail;
    SetScoutSuccessUI();
    _BtnDeleShare.SetActive(false);
  }

  private void SetScoutSuccessUI()
  {
    // Hides every optional section from the previous mail before deciding again which to show.
    InitObjActive();
    _successContent.localPosition = Vector3.zero;
    string stateName = GameText.GetStateName(_spyMail.enemy_info.ustate);
    int level = _spyMail.enemy_info.ulevel;
    string name = _spyMail.enemy_info.uname;
    _cid = _spyMail.enemy_info.castle_id;
    _textTitle.gameObject.SetActive(true);
    // With castle_id 0 the title has no coordinates; otherwise coordinates derived from the castle
    // id are appended.
    if (_cid == 0)
    {
      _textTitle.text = string.Format(Lang.Get("对 <Color=#ff9900ff>[{0}] Lv.{1} {2}</Color> 侦察，结果如下"), stateName, level, name);
    }
    else
    {
      Vector2 coord = GLobal.GetCoordByCastleId(_spyMail.enemy_info.castle_id);
      _textTitle.text = string.Format(Lang.Get("对<Color=#ff9900ff>[{0}] Lv.{1} {2} [{3},{4}]</Color>侦察，结果如下"), stateName, level, name, coord.x, coord.y);
    }
    //侦察成功跳转到世界
    SetScoutToWorld(_textTitle);
    _textTitleResult.text = Lang.Get("侦察成功");
    RefreshRes();//刷新资源
    // soldier == -1 hides troops and both ship lists. The note is skipped only when soldiers, yard
    // and ship are all present (via the early return); with soldier 500, yard set and ship null,
    // it shows soldiers, defense ships and the note.
    if (_spyMail.soldier != -1)
    {
      _soldierObj.SetActive(true);
      long soldierAmount = _spyMail.soldier;
      _textSoldierNum.text = string.Format(Lang.Get("兵营总兵力为：{0}"), GLobal.NumFormat(soldierAmount));

      //UI显示与否
      if (_spyMail.yard != null)
      {
        _defenseShipObj.SetActive(true);
        _defenseShip.RefreshShipList(_spyMail.yard, 0);
        if (_spyMail.ship != null)
        {
          _mainShipObj.SetActive(true);
          _mainShip.RefreshShipList(_spyMail.ship, 1);
          return;
        }
      }
    }

    _mailSpyInfoNote.Show(_spyMail);

  }

  private void SetScoutedUI()
  {
    _failView.SetActive(true);
    _successView.SetActive(false);
    _textTitle.gameObject.SetActive(false);
    // Failure-type mails are rendered straight from config text, with no parsed spy data.
    _textTitleResult.text = Cfg.Mail.GetMailInTitle(_info.mtype, _info.@params);
    _textContent.text = Cfg.Mail.GetMailInDesc(_info.mtype, _info.@params);
    SetScoutToWorld(_textContent);
    // Taken from the coordinates in the params text; without a match `_cid` becomes 0 and rescout
    // does nothing.
    _cid = GetCid(_info.@params);
    // Only ScoutFailed offers a rescout button; every other non-success type hides it.
    if (_info.mtype == MailType.ScoutFailed)
    {
      _btnReScout.gameObject.SetActive(true);
    }
    else
    {
      _btnReScout.gameObject.SetActive(false);
    }
  }


  #region 代码 

  private void RefreshRes()
  {
    _resObj.SetActive(true);
    // A negative resource amount is shown as 0.
    _textMetal.text = GLobal.NumFormat(_spyMail.res.num_metal < 0 ? 0 : _spyMail.res.num_metal);
    _textCrystal.text = GLobal.NumFormat(_spyMail.res.num_crystal < 0 ? 0 : _spyMail.res.num_crystal);
    _textEnergy.text = GLobal.NumFormat(_spyMail.res.num_energy < 0 ? 0 : _spyMail.res.num_energy);
  }

  private void InitObjActive()
  {
    _failView.SetActive(false);
    _successView.SetActive(true);
    _mailSpyInfoNote.SetVisible(false);
    _soldierObj.SetActive(false);
    _mainShipObj.SetActive(false);
    _defenseShipObj.SetActive(false);
  }
  private int GetCid(string content)
  {
    Vector2 pos = Vector2.zero;
    // Matches "[x,y]" with integer parts and keeps the last match: "[12,34] … [56,78]" gives
    // (56,78), which becomes a planet id. With no match it returns 0.
    Regex reg1 = new Regex(@"\[([0-9]+),([0-9]+)\]", RegexOptions.IgnoreCase);
    MatchCollection ms = reg1.Matches(content);
    if (ms.Count > 0)
    {
      foreach (Match m in reg1.Matches(content))
      {
        pos.x = Convert.ToSingle(m.Groups[1].Value);
        pos.y = Convert.ToSingle(m.Groups[2].Value);
      }
      return WorldPositionCul.WorldPosToPlanetId(pos);
    }
    return 0;
  }

  private string GetName(string content)
  {
    string name = string.Empty;
    // Captures the text after a '$' or '&' up to the next '['; "$Foo[1,2]" gives "Foo". The last
    // match wins, and with no match it returns an empty string.
    Regex reg1 = new Regex(@"[\$&]([^$&]+)\[", RegexOptions.IgnoreCase);
    MatchCollection ms = reg1.Matches(content);
    if (ms.Count > 0)
    {
      foreach (Match m in reg1.Matches(content))
      {
        name = m.Groups[1].Value;
      }
      return name;
    }
    return name;
  }

  private void ShowScout()
  {
    // Registered as the after-jump action in ReScout, so it runs once the world reaches the
    // target.
    DialogManager.Show<_D_Reconnaissance>().OnShow(_energyPosInfo);
  }

  private void ReScout(string scoutName)
  {
    // Asks for the map around `_cid` and treats the first unit returned as the target.
    WorldNetwork.Inst.getLocalMapByPos(_cid, false, (List<P_WorldUnitInfo> l, System.Action a) =>
                {
                  if (l.Count > 0)
                  {
                    _energyPosInfo = l[0];
                    // If the planet at that cell no longer has the recorded name, the target is
                    // treated as gone.
                    if (scoutName == _energyPosInfo.planet_name)
                    {
                      DialogManager.CloseAllDialog();
                      // The after-jump action and the target are set before any scene switch;
                      // SkipWorldEnter is called only when the scene actually changes.
                      WorldTrigger.Inst.SetAcAfterJump(ShowScout);
                      WorldTrigger.Inst.SetNextTargetPos(_cid);
                      if (_GameSceneManager.Instance.CurrentScene.Name != "World")
                      {
                        WorldTrigger.Inst.SkipWorldEnter();
                        _GameSceneManager.Instance.SwitchScene("World");
                      }
                    }
                    else
                    {
                      Alert.Ok(Lang.Get("目标已逃离，无法继续侦察"));
                    }
                  }
                  else
                  {
                    // An empty result gets the same alert as a name mismatch.
                    Alert.Ok(Lang.Get("目标已逃离，无法继续侦察"));
                  }


                });
  }

  private void SetScoutToWorld(Text jumpText)
  {
    // Same coordinate-jump setup as in the success title: clicking closes all dialogs and targets
    // the world cell.
    TextUnderLine text = jumpText as TextUnderLine;
    if (text != null)
    {
      text._CoordCallback = (Vector2 coord) =>
      {
        DialogManager.CloseAllDialog();
        WorldTrigger.Inst.SetNextTargetPos(WorldPositionCul.WorldPosToPlanetId(coord));
        if (_GameSceneManager.Instance.CurrentScene.Name != "World")
        {
          _GameSceneManager.Instance.SwitchScene("World");
        }
      };
    }
  }
  #endregion

}
