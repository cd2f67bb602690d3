/*
 * Shows one state mission in a list. OnCreate binds four reward slots and hides them. OnShow
 * writes the title with progress, shows either the Go or the Get button, and wires the reward
 * request. It then fills slots from reward_res followed by reward_other, each slot opening an item
 * tip.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 国家任务道具
/// </summary>
public class _StateMissionItem : ListItem {

    Text _txtTitle;

    Button _btnGo;
    Button _btnGet;

    Text _txtGet;

    GameObject[] Reward;
    Image[] IconsReward;
    Image[] IconsQua;
    Text[] TextReward;
    Button[] ShowTip;
    public override void OnCreate ()
    {
        _txtTitle = transform.Find<Text> ("Busy/Title", true);
        _btnGo = transform.Find<Button>("Busy/ButtonGo", true);
        _btnGet = transform.Find<Button>("Busy/ButtonGet", true);
        _txtGet = transform.Find<Text>("Busy/ButtonGet/Text", true);

        Reward = new GameObject[4];
		for (int i = 0 ; i < Reward.Length ; i++)
		{
            // Slot paths are zero-padded, Busy/Icon/01 to Busy/Icon/04.
            Reward[i] = transform.Find("Busy/Icon/0"+(i+1)).gameObject;
            Reward[i].SetActive(false);
		}

        IconsReward = new Image[4];
        for (int i = 0; i < IconsReward.Length; i++)
        {
            IconsReward[i] = transform.Find<Image>("Busy/Icon/0" + (i+1)+"/Icon", true);
        }


        IconsQua = new Image[4];
        for (int i = 0; i < IconsQua.Length; i++)
        {
            IconsQua[i] = transform.Find<Image>("Busy/Icon/0" + (i + 1) + "/Image", true);
        }


        TextReward = new Text[4];
        for (int i = 0; i < TextReward.Length; i++)
        {
            TextReward[i] = transform.Find<Text>("Busy/Icon/0" + (i + 1) + "/Text", true);
        }


        ShowTip = new Button[4];
        for (int i = 0; i < TextReward.Length; i++)
        {
            // The tip buttons sit on the same Icon objects as IconsReward.
            ShowTip[i] = transform.Find<Button>("Busy/Icon/0" + (i + 1) + "/Icon", true);
        }
    }
    public void OnShow(P_StateMission missionInfo)
    {
        cfg_state_mission mission = Cfg.StateMission.GetData(missionInfo.tid);
        _txtTitle.text = mission.mission_desc;
        if (mission.need_count > 0)
        {
            // Appends green progress, for example "   (<Color=#00ff00>3</Color>/5)".
            _txtTitle.text += "   (<Color=#00ff00>" + missionInfo.do_number + "</Color>/" + mission.need_count + ")";
        }
        _txtGet.text = missionInfo.get_reward == 1 ? Lang.Get("已领取") : Lang.Get("领取奖励");
        // finished 1 shows Get and 0 shows Go. Any other value hides both.
        _btnGet.gameObject.SetActive(missionInfo.finished == 1);
        _btnGo.gameObject.SetActive(missionInfo.finished == 0);
        // A claimed reward leaves the Get button visible but disabled.
        _btnGet.interactable = missionInfo.get_reward == 0;
        // SetListener replaces the handler, so a reused item never fires an earlier mission's
        // request.
        _btnGet.onClick.SetListener(() =>
        {
            Rpc.SendWithTouchBlocking<P_MissionReward>("getStateMissionReward", Json.ToJsonString(new object[] { missionInfo.tid }), (data) =>
            {
                // On success, Get is disabled and the mission dialog is re-shown if open, which
                // refreshes the list.
                this._btnGet.interactable = false;
                MessageManager.Show(Lang.Get("资源已存入势力仓库"));
                if (DialogManager.IsDialogShown(typeof(_D_StateMission).Name))
                {
                    var dialog = DialogManager.GetInstanceOfDialog<_D_StateMission>();
                    if (dialog != null) { dialog.OnShow(); }
                }
            });
        });
        _btnGo.onClick.SetListener(() =>
        {
            MissionUtils.DoCustomFlow(mission.click);
        });
        // Counts slots filled from reward_res, so reward_other entries continue after them.
        int index = 0;
		// Entries are comma-separated "id|count" pairs. "1|5,2|3" fills slots 0 and 1, and the two
		// strings together must fit the four slots.
		string [] srs = mission.reward_res.Split (',');
		for (int i = 0;i<srs.Length;i++) 
		{
			string [] srs2 = srs [i].Split ('|');
			int id =int.Parse (srs2 [0]);    //id  id 对应  Item表
			int count = int.Parse (srs2 [1]);
            Reward[i].SetActive(true);
            var entry = ItemHelper.CreateItemForShow(id, count);
            IconsReward[i].sprite = entry.GetIcon();
            IconsQua[i].sprite = Cfg.Item.GetItemQuaIconById(id);
            TextReward[i].text = "x"+count;
            SetInfo(id, count,i);
            index = index+1;
		}
		if(!string.IsNullOrEmpty(mission.reward_other))
		{
            string[] srs3 = mission.reward_other.Split(',');
			// i walks slots from index on, while j walks reward_other entries from 0.
			for(int i = index , j = 0; i < index + srs3.Length;i++,j++)
			{
                string[] srs4 = srs3[j].Split('|');
				int id =int.Parse (srs4 [0]);    //固定id  id 对应  Item表
				int count = int.Parse (srs4 [1]);
                Reward[i].SetActive(true);
                var entry = ItemHelper.CreateItemForShow(id, count);
                IconsReward[i].sprite = entry.GetIcon();
                IconsQua[i].sprite = Cfg.Item.GetItemQuaIconById(id);
                TextReward[i].text = "x" + count;
                SetInfo(id, count,i);
            }
		}
	}

	private void SetInfo(int id,int count,int index){
        ShowTip[index].onClick.SetListener(() =>
        {
            // Each call captures its own id, count and index, so every slot shows its own item.
            DialogManager.Show<_D_ItemTip>().OnShow(id, count, IconsReward[index].transform.position);
        });
	}
}
