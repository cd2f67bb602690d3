/// <summary>
/// Wraps an Image and sets its sprite to the state sprite for a given state id.
/// </summary>
public class _UnionIcon
{
    public UnityEngine.UI.Image icon;

    public _UnionIcon(UnityEngine.UI.Image image)
    {
        icon = image;
    }

    public void SetUnion(int u)
    {
        icon.sprite = Cfg.State.GetStateSprite(u);
    }
}
