/*
 * A dialog for sending a spy mission to a planet. The player picks a level from a base tech level
 * up to three above it: the level sets the gold cost, while the energy cost depends only on the
 * target's land level. OnShow resets the UI, fills in the title and energy cost, and selects the
 * base level. The arrow buttons step the level through SetLv, which updates the costs, animates a
 * fading copy of the level and shows or hides the arrows. The confirm button checks energy and
 * gold, sends spyEnemy, deducts what the server returns and offers to open the latest report mail.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class _D_Reconnaissance : Dialog
{

	float _ringRotate;

	Image _imgRing;
	Button _btnRLv;
	Button _btnLLv;
	Button _btnDo;
	Text _txtLv;
	Text _txtLv2;
	Text _txtTitle;
	Text _txtResCost;

	/// <summary>
	/// Gold cost indexed by chosenLv minus defaultLv: 0 extra levels cost 0, and 3 extra levels
	/// cost 100.
	/// </summary>
	static int[] CostMoney = new int[]{ 0,10,30,100};

	/// <summary>
	/// 默认等级文字颜色
	/// </summary>
	Color _defaultLvColor;
	P_WorldUnitInfo _planet;
	int _defaultLv;
	int _chosenLv;
	int _costEng;
	int _costMoney;



	Dictionary<int,int> _costList = new Dictionary<int, int>();

	/// <summary>
	/// Kept so that a new selection can kill the running fade-and-scale sequence before starting
	/// another.
	/// </summary>
	Sequence _doSeq ;

	protected override void InitRef ()
	{
		_imgRing = UI.Get<Image>("_imgRing");
		_btnRLv = UI.Get<Button>("_btnRLv");
		_btnLLv = UI.Get<Button>("_btnLLv");
		_btnDo = UI.Get<Button>("_btnDo");
		_txtLv = UI.Get<Text>("_txtLv");
		_txtLv2 =  UI.Get<Text>("_txtLv2");
		_txtTitle = UI.Get<Text>("_txtTitle");
		_txtResCost = UI.Get<Text>("_txtResCost");
		_defaultLvColor = new Color(0f,1f,0.4f,1f);

	}

	public override bool IsFullScreen ()
	{
		return false;
	}



	private bool CheckRes()
	{
	

		// Only energy is checked here. When it is short, OK opens the energy purchase dialog and
		// false stops the request.
		if(Uinfo.Instance.Res.GetResNum(ResType.Energy)<_costEng)
		{
			_AlertOk ts = Alert.Ok(Lang.Get("本次行动所需能源不足，建议指挥官立刻购买。"));
			ts.SetCallback(()=>{
				DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy);
			});
			return false;
		}
		return true;
	
	}

	protected override void OnCreate ()
	{
		CleanUI();
		// Captured by both lambdas below. The NewMail listener keeps the latest mail of type 171
		// or 172, and the Yes callback opens it.
		P_Mail lastMail = null;
		EventCenter.Instance.NewMail.AddListener( (P_Mail mail)=>{

			if(mail.mtype == 171 || mail.mtype == 172)
			{
				lastMail = mail;
			}
		});




		_btnDo.onClick.AddListener(delegate {

			if(CheckRes())
			{
				if(new ItemGold(_costMoney).CheckWithFalseHandle(null))
				{
					// Sends the planet id and the level offset, 0 to 3, not the absolute level.
					// Resources are deducted by the amounts in the reply rather than the locally
					// computed costs.
					Rpc.Send<P_ReconnaissanceBack>("spyEnemy",Json.ToJsonString(_planet.planet_id,_chosenLv-_defaultLv),delegate(P_ReconnaissanceBack data) {
						Uinfo.Instance.Res.AddRes(ResType.Energy,-data.energy);
						Uinfo.Instance.Player.AddGold(-data.gold);
						Close();
						_AlertYesNo ts = Alert.YesNo(Lang.Get("已对目标发起侦查，点击即可查看侦察结果。"));
						ts.SetYesCallback(delegate {

							// If no matching mail has arrived yet, Yes only closes the alert.
							if(lastMail!=null)
							{
								DialogManager.Show<_D_Top_Email>().OnShow(lastMail);
								if(lastMail.isread == 0)
								{
									Uinfo.Instance.Mail.SetRead(lastMail.mid,()=>{
										lastMail.isread = 1;
										// 消除按钮上的红点
										EventCenter.Instance.NewMailRead.Broadcast(lastMail.mid);
									});
								}
							}
							ts.Close();
						});
					});
				}
			}

		});
		_btnLLv.onClick.AddListener(()=>{
			SetLv(_chosenLv-1);
		});
		_btnRLv.onClick.AddListener(()=>{
			SetLv(_chosenLv+1);
		});

	}

	private void CleanUI()
	{
		_txtResCost.text = "";
		_txtTitle.text ="";
		_txtLv.text="";
		_btnDo.gameObject.SetActive(false);
		_btnLLv.gameObject.SetActive(false);
		_btnRLv.gameObject.SetActive(true);
		_txtLv2.gameObject.SetActive(false);
		_costList.Clear();
		// CleanUI runs in OnCreate and again in every OnShow, so the base level is reread each
		// time and the chosen level is reset to it.
		_defaultLv =  Uinfo.Instance.Tech.GetCurrentTechLv(10000);
		_chosenLv = _defaultLv;
		_costEng = 0;
		_costMoney = 0;
	}
	/// <summary>
	/// 显示UI
	/// </summary>
	public void OnShow(P_WorldUnitInfo planet)
	{
		CleanUI();
		_planet = planet;
		_txtTitle.text = string.Format(Lang.Get("侦察目标 <Color=#ff9900ff>[{0}] Lv.{1} {2}</Color>"),WorldUtils.GetStateName(_planet.state),_planet.land_lv,_planet.planet_name);
		// 计算所消耗的资源

		_costEng = GetEngCost(_planet.land_lv);
		


		SetLv(_defaultLv);
		_btnDo.gameObject.SetActive(true);
	}

	/// <summary>
	/// Below level 10 the cost is 100 per level, so level 9 costs 900. From level 10 it is 1.2
	/// times the cube, truncated: level 10 costs 1200 and level 12 costs 2073.
	/// </summary>
	private int GetEngCost(int land_lv)
	{
		if(land_lv<10)
		{
			return land_lv*100;
		}
		else
		{
			return (int)(1.2*Mathf.Pow((float)land_lv,3));
		}
	}

	

	/// <summary>
	/// 获取等级消费
	/// </summary>
	private void  SetLv(int lv)
	{
		// Levels outside base to base+3 are ignored, which is what stops the arrows at both ends.
		if(lv>=_defaultLv&&lv<=_defaultLv+3)
		{
			// 设置选择等级
			_chosenLv = lv;
			// 更新UI
			_txtLv.text =  _chosenLv.ToString();

			_costMoney =  CostMoney[lv-_defaultLv];
			_txtResCost.text = string.Format(Lang.Get("<Color=#66ff66ff>消耗能源 x{0}</Color>   <Color=#ffcc00ff>消耗氪晶 x{1}</Color>"),
			                                 _costEng,_costMoney);



			if(_doSeq!=null)
			{
				_doSeq.Kill();
				_txtLv2.DOKill();
			}
			
			// The copy starts at normal scale and full colour, then fades while growing 2.5 times
			// over 0.6 seconds, and is hidden at the end.
			_txtLv2.text = _txtLv.text;
			_txtLv2.gameObject.SetActive(true);
			_txtLv2.transform.localScale = Vector3.one;
			_txtLv2.color = _defaultLvColor;
			float _doTime = 0.6f;
			
			_doSeq = DOTween.Sequence()
				.AppendCallback(()=>{
					_txtLv2.DOFade(0f,_doTime);
				})
					.Append(_txtLv2.transform.DOScale(2.5f, _doTime))
					.AppendCallback(()=>{
					_txtLv2.gameObject.SetActive(false);
				});


			CheckLvRL();
		}







	}

	private void CheckLvRL()
	{
		if(_chosenLv>_defaultLv)
		{
			_btnLLv.gameObject.SetActive(true);
		}
		else
		{
			_btnLLv.gameObject.SetActive(false);
		}
		if(_chosenLv<(_defaultLv+3))
		{
			_btnRLv.gameObject.SetActive(true);
		}
		else
		{
			_btnRLv.gameObject.SetActive(false);
		}

	}
	void Update()
	{


		Vector3 angle = _imgRing.transform.localRotation.eulerAngles;
		// Turns the ring by -80 degrees per second of real frame time, so the speed does not
		// depend on frame rate.
		_imgRing.transform.localRotation = Quaternion.Euler(0f, 0f,angle.z+ Time.deltaTime * -80);
	}
}

/// <summary>
/// Server reply to spyEnemy, holding the energy and gold that are subtracted from the local totals.
/// </summary>
[Serializable]
internal class P_ReconnaissanceBack
{
	public int energy;
	public int gold;
}
