/*
 * Finds number pairs such as 30,10 or [30、10] in the text, renders them highlighted and bracketed,
 * and reports clicks on them. SetVerticesDirty rewrites the text and records a vertex range for
 * each pair. OnPopulateMesh draws the rewritten text and turns each range into one hit box per
 * line, and OnPointerClick hands the pair under the pointer to _CoordCallback.
 */
using System;

using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 该控件是对Text增加包含坐标的超文本功能。当需要显示">30,10"这种坐标时,切换为该组件,提供信息展示和点击事件。
/// </summary>
[AddComponentMenu("UI/Text4Coord", 10)]
public class Text4Coord : Text, IPointerClickHandler
{
    protected static readonly StringBuilder s_TextBuilder = new StringBuilder();
    private static readonly Regex s_CoordRegex = new Regex(@"(\[)?(\d+)[,\.，、](\d+)(\])?", RegexOptions.Singleline);

    private string m_OutputText;

    public Action<Vector2> _CoordCallback;

    private class CoordInfo
    {
        public int startIndex;
        public int endIndex;
        public Vector2 coord;
        public readonly List<Rect> boxes = new List<Rect>();
    }

    private readonly List<CoordInfo> m_CoordInfos = new List<CoordInfo>();

    private readonly UIVertex[] m_TempVerts = new UIVertex[4];

    public override void SetVerticesDirty()
    {
        base.SetVerticesDirty();
        m_OutputText = GetOutputText(text);
    }

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        // Process text format info
        string text = m_Text;
        // The rewritten text is swapped in only for base mesh generation and restored right after,
        // so text keeps returning the original string.
        m_Text = m_OutputText;
        base.OnPopulateMesh(toFill);
        m_Text = text;

        // Process coordinate info
        UIVertex v = new UIVertex();
        foreach (var coordInfo in m_CoordInfos)
        {
            coordInfo.boxes.Clear();
            // A pair whose first vertex lies past the generated mesh gets no boxes and cannot be
            // clicked.
            if (coordInfo.startIndex >= toFill.currentVertCount)
            {
                continue;
            }

            // Add a simple box at first vert of text coord.
            toFill.PopulateUIVertex(ref v, coordInfo.startIndex);
            var pos = v.position;
            var bounds = new Bounds(pos, Vector3.zero);
            for (int i = coordInfo.startIndex, m = coordInfo.endIndex; i < m; i++)
            {
                if (i >= toFill.currentVertCount)
                {
                    break;
                }

                toFill.PopulateUIVertex(ref v, i);
                pos = v.position;
                // Vertices run left to right within a line, so a vertex left of the box start
                // means the pair wrapped. The finished box is kept and a new one is begun.
                if (pos.x < bounds.min.x) // In the new row, add a new box.
                {
                    coordInfo.boxes.Add(new Rect(bounds.min, bounds.size));
                    bounds = new Bounds(pos, Vector3.zero);
                }
                else
                {
                    bounds.Encapsulate(pos); // Extend
                }
            }
            coordInfo.boxes.Add(new Rect(bounds.min, bounds.size));
        }
    }

    /// <summary>
    /// 处理获取超链的格式
    /// </summary>
    /// <param name="outputText"></param>
    protected virtual string GetOutputText(string outputText)
    {
        s_TextBuilder.Length = 0;
        m_CoordInfos.Clear();
        int indexText = 0;

        foreach (Match match in s_CoordRegex.Matches(outputText))
        {
            int x = Convert.ToInt32(match.Groups[2].Value);
            int y = Convert.ToInt32(match.Groups[3].Value);
            // A pair with either number at 500 or more stays as plain text, because indexText does
            // not move past it and the next copy includes it.
            if (x >= 500||y >=500)
            {
                continue;
            }

            s_TextBuilder.Append(outputText.Substring(indexText, match.Index - indexText));
            s_TextBuilder.Append("<Color=#FFCC00FF>");
            // Brackets are added only where the match lacks them, so every pair is shown enclosed.
            if (match.Groups[1].Value == string.Empty)
            {
                s_TextBuilder.Append("[");
            }
            // Indices count four vertices per character of the rewritten text so far. For "go
            // 30,10", that is 3 + 17 tag characters + "[" = 21, giving startIndex 84 and endIndex
            // (21+5)*4-1 = 103.
            var info = new CoordInfo
            {
                startIndex = s_TextBuilder.Length * 4, // 4 verts for each character
                endIndex = (s_TextBuilder.Length + match.Groups[0].Length) * 4 - 1,
                coord = new Vector2(x, y)
            };
            m_CoordInfos.Add(info);
            s_TextBuilder.Append(match.Groups[0].Value);

            indexText = match.Index + match.Length;
            if (match.Groups[4].Value == string.Empty)
            {
                s_TextBuilder.Append("]");
            }
            s_TextBuilder.Append("</Color>");
        }

        s_TextBuilder.Append(outputText.Substring(indexText, outputText.Length - indexText));
        return s_TextBuilder.ToString();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Vector2 lp;
        // Boxes are in the mesh's local space, so the click position is converted to a local point
        // in this rectTransform.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out lp);

        foreach (var info in m_CoordInfos)
        {
            var boxes = info.boxes;
            for (var i = 0; i < boxes.Count; ++i)
            {
                if (!boxes[i].Contains(lp))
                    continue;

                if (_CoordCallback != null)
                {
                    _CoordCallback(info.coord);
                }
                // The first box hit ends the search, whether or not a callback is set.
                return;
            }
        }
    }
}
