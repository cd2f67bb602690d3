/*
 * A scene named "None" whose hooks do nothing; _GameSceneManager holds it as the current scene
 * until the first switch.
 */
using UnityEngine;

public class SceneNone : GameScene
{
    public override void OnStart()
    {

    }

    public override void OnCreate()
    {

    }

    public override string Name
    {
        get { return "None"; }
    }

    public override void SetVisible(bool isVisible)
    {

    }
}
