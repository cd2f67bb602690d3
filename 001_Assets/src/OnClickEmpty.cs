/*
 * Popup for an empty map cell. InitUI binds the position text and the button and wires the click
 * once, ShowInfo writes the cell's coordinates, and InitButtonClick sets the action run on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickEmpty {

	[SerializeField]
	private Text _txtPos;

	[SerializeField]
	private Button EntryButton;

	P_WorldUnitInfo planetInfo;

	System.Action callback;
    ObjectGroup UI;
	public GameObject gameObject
	{
		get { return UI.gameObject; }
	}
	
	public Transform transform
	{
		get { return UI.transform; }
	}

	public void InitUI(ObjectGroup ui)
	{
        UI = ui;
		_txtPos = UI.Get<Text> ("Text_Pos");
		EntryButton = UI.Get<Button> ("Button");

		this.Awake ();
	}

	public void InitButtonClick(System.Action call)
	{
		callback = call;
	}
	
	public void ShowInfo (P_WorldUnitInfo info) {
		planetInfo = info;
		this.ShowInfoUI ();
	}
	
	public void ShowInfoUI()
	{
		_txtPos.text = string.Format ("<color=#99FFFFFF>{1}</color>{0}", WorldPositionCul.PlanetId_to_WorldPos_String (planetInfo.planet_id), Lang.Get ("坐标:"));
	}


	public void SetButtonFunction()
	{
		// The listener reads callback at click time, so InitButtonClick may be called before or
		// after InitUI. A null callback makes the click do nothing, and each extra call here adds
		// another listener.
		EntryButton.onClick.AddListener (() =>
		{
			if(callback != null)
			{
				callback();
			}
		});
	}

		
	void Awake () {
		this.SetButtonFunction ();
	}
	
	public  void ShowUI()
	{
		gameObject.SetActive (true );
	}
	
	public  void HideUI()
	{
		gameObject.SetActive (false );
	}
}
