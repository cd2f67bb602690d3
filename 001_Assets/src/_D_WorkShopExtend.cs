/*
 * Confirmation dialog for buying one more workshop production queue with gold. OnShow shows the
 * current queue count and price and wires the buy button. The yes callback checks the balance,
 * asks ProduceTeamInfo to add a queue and, once that succeeds, refreshes the open workshop dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _D_WorkShopExtend : Dialog {
	[SerializeField]
	private Text _curTeamCount;
	[SerializeField]
	private Text _extendTeamCount;
	[SerializeField]
	private Button _addTeamBtn;
	[SerializeField]
	private Text _coinText;
	private ProduceTeamInfo _produce;

	protected override void InitRef() {
		_curTeamCount = transform.Find<Text>("Main/Main/Text_01/Text_01");
		_extendTeamCount = transform.Find<Text> ("Main/Main/Text_02/Text_01");
		_addTeamBtn = transform.Find<Button> ("Main/Btn_Add");
		_coinText = transform.Find<Text> ("Main/Btn_Add/PriceText");
		BtnClose = transform.Find<Button>("Main/Button");
		ScaleRoot = transform.Find <Transform> ("Main");
	}

	public override bool IsFullScreen() {
		return false;
	}

	protected override void OnCreate() {
	}

	public void OnShow(ProduceTeamInfo produce, P_ProduceItem info) {
		this._produce = produce;
		InitEvent ();
		_curTeamCount.text =String.Format(Lang.Get ("当前生产队列：{0}"), this._produce.GetTotalTeamNum ());
		_coinText.text = "" + _produce.GetWorkShopIncreaseTeamPrice ();
		// Shows the current total followed by a literal +1, not the total plus one.
		_extendTeamCount.text = String.Format (Lang.Get ("生产队列：{0}<Color=#00ff00ff>+1</Color>"), this._produce.GetTotalTeamNum () );
	}

	private void InitEvent() {
		_addTeamBtn.onClick.SetListener (() => {
			string tipStr = String.Format(Lang.Get ("是否花费{0}氪晶购买一个生产队列?"), _produce.GetWorkShopIncreaseTeamPrice ());
			string teamTipStr = Lang.Get ("生产队列+1");
			_AlertYesNo theAlert = Alert.YesNo (tipStr);
			theAlert.SetYesCallback(() => {
				// If the balance check fails, the confirmation just closes; on success, this
				// dialog closes at once, without waiting for the IncreaseTeam callback.
				if (new ItemGold (_produce.GetWorkShopIncreaseTeamPrice ()).CheckWithFalseHandle ()) {
					theAlert.Close ();
					this._produce.IncreaseTeam(() => {
						MessageManager.Show(teamTipStr);
						// The workshop dialog may not exist, so the refresh and the switch to its
						// tab 1 run only when an instance comes back.
						_D_Workshop workshop = DialogManager.GetInstanceOfDialog<_D_Workshop>();
						if(workshop != null) {			
							workshop.OnTeamIncreased();
							workshop.OnShow(1);
						}

					});
					if(DialogManager.IsDialogShown("_D_WorkShopExtend")){
						DialogManager.CloseDialog<_D_WorkShopExtend>();
					}
				} else {
					theAlert.Close();
				}
			});
		});
	}
}
