using UnityEngine;

/// <summary>
/// Keeps a blurred copy of what its camera drew, which BlurBg shows behind a dialog and gives back
/// when hidden. This build has no render path that fills the copy, so the backdrop stays empty.
/// </summary>
public class BlurEffect : MonoBehaviour
{
    private Texture _buffer;

    public Texture GetBufferAsBg()
    {
        return _buffer;
    }

    public void ClearUsedBuffer()
    {
        _buffer = null;
    }
}
