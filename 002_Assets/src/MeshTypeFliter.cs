/// <summary>
/// Which renderers get the effect render queue; Null (also named OrderNormal) sets only the
/// sorting order.
/// </summary>
public enum MeshTypeFliter
{
    Null,
    MeshRenderer,
    SkinnedMeshRenderer,
    All,
    OrderNormal = Null
}
