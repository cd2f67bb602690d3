/// <summary>
/// Declares a player type whose Start and Update methods are empty.
/// </summary>
public class BattlePlayer
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
