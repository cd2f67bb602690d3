using UnityEngine;

/// <summary>
/// Fades a model: switches its materials to a transparent render mode, then sets their alpha.
/// </summary>
public class ModelAlpha : MonoBehaviour
{
    public enum RenderingMode
    {
        Opaque,
        Fade
    }

    /// <summary>
    /// Render queues of Unity's geometry and transparent ranges.
    /// </summary>
    private const int OpaqueQueue = 2000;
    private const int TransparentQueue = 3000;

    public void SwitchRenderingMode(RenderingMode mode)
    {
        foreach (var m in GetComponent<Renderer>().materials)
        {
            m.renderQueue = mode == RenderingMode.Fade ? TransparentQueue : OpaqueQueue;
        }
    }

    /// <summary>
    /// Only materials with a _Color take the alpha.
    /// </summary>
    public void SetAlpha(float alpha)
    {
        foreach (var m in GetComponent<Renderer>().materials)
        {
            if (m.HasProperty("_Color"))
            {
                Color c = m.color;
                m.color = new Color(c.r, c.g, c.b, alpha);
            }
        }
    }
}
