/// <summary>
/// Battle scene that builds a battle UI and a battle object over the scene root in OnStart,
/// forwards each Update to the battle, and tears both down on destroy.
/// </summary>
public class GameSceneBattle : GameScene
{
    private _Battle _battle;
    private _BattleUI _battleUI;

    public override void OnHide()
    {
    }

    public override string Name
    {
        get { return "Battle"; }
    }

    public override void OnStart()
    {
        // The UI is built first because the battle's constructor takes it.
        _battleUI = new _BattleUI(transform);
        _battle = new _Battle(transform, _battleUI);
    }

    public override void OnCreate()
    {
    }

    public override void OnShow()
    {
    }

    public override void Update()
    {
        _battle.Update();
    }

    public override void OnDestroy()
    {
        // These checks let OnDestroy run even when OnStart never did.
        if (_battle != null)
            _battle.OnDestroy();
        if (_battleUI != null)
            _battleUI.OnDestroy();
    }
}
