/*
 * Galaxy scene wrapper. OnCreate builds the galaxy controller from two named object groups and
 * calls its Awake, and OnStart later calls its Start, so creation must come before start.
 */
using UnityEngine;

public class GameSceneGalaxy : GameScene
{
    private _Galaxy _galaxyControl;

    public override void OnHide()
    {
    }

    public override string Name
    {
        get { return "Galaxy"; }
    }

    public override void OnStart()
    {
        _galaxyControl.Start();
    }

    public override void OnCreate()
    {
        _galaxyControl = new _Galaxy();
        _galaxyControl.Init(this.Find<ObjectGroup>("PFB_StarMap"), this.Find<ObjectGroup>("Star_map"));
        _galaxyControl.Awake();
    }

    public override void OnShow()
    {
    }
}
