/// <summary>
/// An animated effect on a world planet; the planet clears it when its state changes.
/// </summary>
public interface _PlanetEffect
{
    void ClearEffects();
}
