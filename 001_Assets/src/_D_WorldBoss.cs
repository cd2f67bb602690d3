/*
 * Holds the world boss state sent by the server, plus a dialog that shows the boss's remaining
 * strength and lets the player attack. OnShow fetches the state with the getWorldBossInfo call and
 * fills the view. An attack request plays the returned battle and then fetches the state again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class P_WorldBossInfo
{
	//召唤类型
	public int boss;
	//=1可攻击，=2已通关
	public int status;

	public int hp;

	public int hp_max;

	public int atk_boss_count;

	//0-1-2 第一关
	//3-4-5 第二关
	public string GetBossName(){
		// Boss values up to 2 get the first name, and every higher value gets the second.
		if (this.boss <= 2) 
		{
			return Lang.Get ("海盗联队");
		}
		return Lang.Get("海盗军团");
	}
}

public class _D_WorldBoss : Dialog {
	[SerializeField]
	private Text _txtTitle;
	[SerializeField]
	private Text _txtMonstHP;
	[SerializeField]
	private Slider _sliderMonstHP;
	[SerializeField]
	private Button _btnAttack;
	[SerializeField]
	private Button _btnClose2;
    private P_WorldBossInfo _bossInfo;

    protected override void InitRef() {
		_txtTitle = UI.Get<Text> ("_txtTitle");
		_txtMonstHP = UI.Get<Text> ("_txtMonstHP");
		_sliderMonstHP = UI.Get<Slider> ("_sliderMonstHP");
		_btnAttack = UI.Get<Button>("_btnAttack");
		_btnClose2 = UI.Get<Button> ("_btnClose2");
    }
		
	private void CallAttack(){
		Rpc.Send<P_Battle> ("atkWorldBoss", null, (P_Battle data) => {
			JDDebug.Dump(data);
			_Battle.Instance.Show(data,()=>{
			});
			this.OnShow();
		});
	}

    public override bool IsFullScreen() {
        return false;
    }

	protected override void OnCreate() {
		_btnAttack.onClick.AddListener (CallAttack);
		_btnClose2.onClick.AddListener (this.Close);
    }

	private void CleanInfo(){
		
	}

	public void OnShow() {
		Rpc.Send<P_WorldBossInfo>("getWorldBossInfo",null,(P_WorldBossInfo bossinfo)=>{
			this._bossInfo = bossinfo;
			JDDebug.Dump(this._bossInfo);
			// Any status other than 1 closes the dialog, but the fields below are still filled
			// from the reply.
			if(this._bossInfo.status !=1){	
				this.Close();
			}
			_txtTitle.text = _bossInfo.GetBossName();
			_txtMonstHP.text = string.Format(Lang.Get ("{0}剩余兵力 <Color=#ffcc00ff>{1}</Color>/{2}"),"",this._bossInfo.hp, this._bossInfo.hp_max);
			// The slider value is a percentage: hp 250 of hp_max 1000 gives 25.
			this._sliderMonstHP.value = 100 * ((float)this._bossInfo.hp / this._bossInfo.hp_max);
			// The attack button shows only while atk_boss_count is 0, and the second close button
			// shows once it is above 0.
			this._btnAttack.gameObject.SetActive(this._bossInfo.atk_boss_count ==0);
			this._btnClose2.gameObject.SetActive(this._bossInfo.atk_boss_count >0);
		});
	}
}
