/*
 * Lets the player type map coordinates and moves the world view there. OnShow fills both inputs
 * from the default position; the jump button parses them, passes the point to the _World given in
 * OnShow, then closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_WorldJumpToPos : Dialog {
	private int _posX = 1;
	private int _posY = 1;
	private InputField _inputX;
	private InputField _inputY;
	private Button _btnJump;

	private _World _myWorld;

	protected override void InitRef() {
		_posX = 1;
		_posY = 1;
		this._inputX = UI.Get<InputField>("_inputX");
		this._inputY = UI.Get<InputField>("_inputY");
		this._btnJump = UI.Get<Button>("_btnJump");
	}

	public override bool IsFullScreen() {
		return false;
	}

	private void JumpTo() {
		// int.Parse throws on empty or non-numeric text, and in that case neither the jump nor the
		// close runs.
		_posX = int.Parse(this._inputX.text);
		_posY = int.Parse(this._inputY.text);

		Vector2 v = new Vector2 (_posX, _posY);
        _myWorld.JumpTo(v, null);
		this.Close ();
	}

	protected override void OnCreate() {
		this._btnJump.onClick.AddListener(() => {
			this.JumpTo();
		});
	}
	public void OnShow(_World myWorld, Vector2 defaultPos) {
		_myWorld = myWorld;
		_posX = (int)defaultPos.x;
		_posY = (int)defaultPos.y;
		this._inputX.text = _posX.ToString();
		this._inputY.text = _posY.ToString();
	}
	private void Start()
	{
	
	}

 
	private void Update()
	{
	
	}
}
