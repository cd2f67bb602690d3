/*
 * World scene wrapper. OnCreate only creates the world controller and hands it two named object
 * groups, and OnStart runs both its Awake and its Start, so OnCreate must come first.
 */
using UnityEngine;

public class GameSceneWorld : GameScene
{
    private _World _worldController;

    public override void OnHide()
    {
    }

    public override string Name
    {
        get { return "World"; }
    }

    public override void OnStart()
    {
        _worldController.Awake();
        _worldController.Start();
    }

    public override void OnCreate()
    {
        _worldController = new _World();
        _worldController.InitObjectGourp(this.Find<ObjectGroup>("WorldWithoutCamera"), this.Find<ObjectGroup>("CameraRoot"));
    }

    public override void OnShow()
    {

    }
}
