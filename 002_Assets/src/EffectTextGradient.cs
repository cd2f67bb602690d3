/*
 * Recolors a Text's mesh vertically. It reads the vertex stream as triangles, gives each glyph
 * quad's top vertices colorTop and its bottom vertices colorBottom, then replaces the mesh with
 * the result.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/Gradient", 20)]
[RequireComponent(typeof(Text))]
public class EffectTextGradient : BaseMeshEffect
{
    public Color colorTop = Color.red;
    public Color colorBottom = Color.green;

    protected EffectTextGradient()
    { }

    /// <summary>
    /// UIVertex is a struct, so the changed copy must be written back into the list.
    /// </summary>
    static void setColor(List<UIVertex> verts, int index, Color32 c)
    {
        var vertex = verts[index];
        vertex.color = c;
        verts[index] = vertex;
    }

    private void ModifyVertices(List<UIVertex> verts)
    {
        var count = verts.Count;
        // Each quad has six vertices: offsets 0, 1 and 5 take the top color, and 2, 3 and 4 take
        // the bottom color.
        for (var i = 0; i < count; i = i + 6)
        {
            setColor(verts, i, colorTop);
            setColor(verts, i + 1, colorTop);
            setColor(verts, i + 2, colorBottom);
            setColor(verts, i + 3, colorBottom);
            setColor(verts, i + 4, colorBottom);
            setColor(verts, i + 5, colorTop);
        }
    }

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;
        List<UIVertex> verts = new List<UIVertex>(vh.currentVertCount);
        vh.GetUIVertexStream(verts);

        ModifyVertices(verts);

        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
    }
}
