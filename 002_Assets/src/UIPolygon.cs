/*
 * An Image that draws nothing and accepts raycasts only inside the outline of its
 * PolygonCollider2D, so a UI hit area can take any shape.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PolygonCollider2D))]
public class UIPolygon : Image
{
    [SerializeField]
    private Button _btn;
    private PolygonCollider2D _polygon;
    protected UIPolygon()
    {
        useLegacyMeshGeneration = true;
    }

    private PolygonCollider2D polygon
    {
        get
        {
            if (_polygon == null)
            {
                _polygon = GetComponent<PolygonCollider2D>();
            }
            return _polygon;
        }
    }

    // Generate an empty Mesh so the Image target graphic is still plugged to the CanvasRenderer
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }

    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        Vector3 worldPoint = new Vector3(screenPoint.x, screenPoint.y, transform.position.z);
        // With no event camera, the screen point is compared after subtracting only the position,
        // so rotation and scale are ignored here.
        if (eventCamera == null)
        {

            return ContainsPoint(polygon.points, worldPoint - transform.position);
        }
        else
        {
            Vector3 world = eventCamera.ScreenToWorldPoint(worldPoint);
            Vector3 local = transform.InverseTransformPoint(world);
            return ContainsPoint(polygon.points, local);
        }

    }

    //PNPoly point inclusion in polygon test
    private bool ContainsPoint(Vector2[] polyPoints, Vector2 p)
    {
        // j starts at the last vertex, so the first edge tested closes the polygon; an empty array
        // returns false.
        var j = polyPoints.Length - 1;
        var inside = false;
        for (int i = 0; i < polyPoints.Length; j = i++)
        {
            // Only edges that cross the horizontal line through p pass the y test, so the divisor
            // is never zero. Each crossing to the right of p flips inside, and an odd count means
            // inside.
            if (((polyPoints[i].y < p.y && p.y <= polyPoints[j].y) || (polyPoints[j].y < p.y && p.y <= polyPoints[i].y)) &&
                (polyPoints[i].x + (p.y - polyPoints[i].y) / (polyPoints[j].y - polyPoints[i].y) * (polyPoints[j].x - polyPoints[i].x) > p.x))
                inside = !inside;
        }
        return inside;
    }
}
