/*
 * Hosts the city and world quick menus and keeps the one for the current scene showing. Awake adds
 * both menu behaviours to named children and subscribes to dialog and scene events. Each event
 * first sets this object's visibility with CheckVisible. Closing a dialog or switching scene then
 * hides one menu and shows the other, based on the last scene name received.
 */
using UnityEngine;

public class _QuickButtonSwitch : JDBehaviour
{
	public static _QuickButtonSwitch Instance { get; private set; } 

	[Tooltip("城内快捷菜单")]
	public _QuickButtons _quickButton;
	[Tooltip("世界快捷菜单")]
	public _QuickButtonsWorld _quickButtonWorld;
	
	private string currentScene;
	[HideInInspector]
	public Canvas QuickBtnCanvas;

	public override void Awake()
	{
		Instance = this;
		_quickButton = transform.Find("_QuickButtons").gameObject.AddBehaviour<_QuickButtons>();
		_quickButtonWorld = transform.Find("_QuickButtonsWorld").gameObject.AddBehaviour<_QuickButtonsWorld>();

		// Canvas handed to the button effect helpers in _QuickButtons.
		QuickBtnCanvas = this.gameObject.GetComponent<Canvas>();

		EventCenter.Instance.DialogShow.AddListener((dialog) =>
				{
					CheckVisible();
				});
		
		EventCenter.Instance.DialogClose.AddListener((dialog) =>
				{
					CheckVisible();
					//当关闭弹窗的时候进行检查，显示的快捷菜单是否正确。
					ShowCorrectMenuWhenSwitchDialog(currentScene);
				});
		
		EventCenter.Instance.SceneSwitch.AddListener((from, to) =>
				{
					// currentScene is set only here. Until the first scene switch, closing a
					// dialog matches neither branch and changes neither menu.
					currentScene = to;
					CheckVisible();
					//当切换场景的时候进行检查，显示的快捷菜单是否正确。
					ShowCorrectMenuWhenSwitchScene(currentScene);
				});
	}

	public void Start()
	{
		_quickButton.Start();
		_quickButtonWorld.Start();
	}

	/// <summary>
	/// Visible only when no fullscreen dialog is showing and the current scene is named City or
	/// World.
	/// </summary>
	private void CheckVisible()
	{
		if (!DialogManager.HasFullScreenDialogShow())
		{
			//没有打开任何弹窗菜单，如果在城或者世界场景，显示。
			if (_GameSceneManager.Instance.CurrentScene.Name == "City"
				|| _GameSceneManager.Instance.CurrentScene.Name == "World")
			{
				this.gameObject.SetActive(true);
			}
			else
			{
				this.gameObject.SetActive(false);
			}
		}
		else
		{
			//有全屏菜单，菜单都隐藏。
			this.gameObject.SetActive(false);
		}
	}

	///<Summary>
	///当切换场景的时候进行检查，显示的快捷菜单是否正确。
	///</Summary>
	private void ShowCorrectMenuWhenSwitchScene(string newScene)
	{
		if (newScene == "World")
		{
			this.gameObject.SetActive(true);
			_quickButton.OnHide();
			_quickButtonWorld.OnShow();
		}
		else if (newScene == "City")
		{
			this.gameObject.SetActive(true);
			_quickButtonWorld.OnHide();
			_quickButton.OnShow();
		}
	}

	///<Summary>
	///当关闭弹窗的时候进行检查，显示的快捷菜单是否正确。
	///</Summary>
	private void ShowCorrectMenuWhenSwitchDialog(string newScene)
	{
		// Unlike the scene-switch version, it does not force this object active, and it passes
		// false to OnShow.
		if (newScene == "World")
		{
			_quickButton.OnHide();
			_quickButtonWorld.OnShow(false);
		}
		else if (newScene == "City")
		{
			_quickButtonWorld.OnHide();
			_quickButton.OnShow(false);
		}
	}

	///<Summary>
	///打开当前场景的快捷菜单。
	///</Summary>
	public void OpenCurentMenuOfScene()
	{
		// Other scene names do nothing; the close method below branches the same way.
		string sceneName = _GameSceneManager.Instance.CurrentScene.Name;
		if (sceneName == "City")
		{
			_quickButton.OpenMenu();
		}
		else if (sceneName == "World")
		{
			_quickButtonWorld.OpenMenu();
		}
	}

	///<Summary>
	///关闭当前场景的快捷菜单。
	///</Summary>
	public void CloseCurentMenuOfScene()
	{
		string sceneName = _GameSceneManager.Instance.CurrentScene.Name;
		if (sceneName == "City")
		{
			_quickButton.CloseMenu();
		}
		else if (sceneName == "World")
		{
			_quickButtonWorld.CloseMenu();
		}
	}

}
