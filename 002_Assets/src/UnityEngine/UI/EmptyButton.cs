/*
 * A graphic that draws no vertices yet can still be a raycast target, catching clicks on an
 * invisible area.
 */
using UnityEngine;

namespace UnityEngine.UI
{
    public class EmptyButton : MaskableGraphic
    {
        protected EmptyButton()
        {
			useLegacyMeshGeneration = false;
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
        }
    }
}
