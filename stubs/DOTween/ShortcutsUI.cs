// Stand-in for DOTween's shortcuts on UI types (DG.Tweening.DOTweenModuleUI), written from this project's calls.
using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            DOTween.Float(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration);
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.Float(target, () => target.alpha, a => target.alpha = a, endValue, duration);
        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            DOTween.Col(target, () => target.color, c => target.color = c, endValue, duration);
        public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false) =>
            DOTween.Float(target, () => target.value, v => target.value = snapping ? (float)Math.Round(v) : v, endValue, duration);

        // Types the end text in over the old one; rich-text tags are copied whole and never counted.
        public static Tweener DOText(this Text target, string endValue, float duration) =>
            DOTween.Make(target, () => target.text ?? "", s => target.text = s, endValue ?? "", duration, TextAt, null);

        /// <summary>
        /// Unlike DOTween's DOText, this stub takes no richTextEnabled or scramble arguments, so
        /// tags are always copied whole and no scramble characters ever fill the part not yet
        /// typed.
        /// </summary>
        static string TextAt(string start, string end, float p)
        {
            if (p >= 1) return end;
            string old = Regex.Replace(start, "<[^>]*>", "");
            int n = (int)Math.Round(Regex.Replace(end, "<[^>]*>", "").Length * Math.Max(0f, p)), shown = 0;
            var sb = new StringBuilder();
            for (int i = 0; i < end.Length; i++)
            {
                int close = end[i] == '<' ? end.IndexOf('>', i) : -1;
                if (close > 0) { sb.Append(end, i, close - i + 1); i = close; }
                else if (shown < n) { sb.Append(end[i]); shown++; }
            }
            if (old.Length > n) sb.Append(old, n, old.Length - n);
            return sb.ToString();
        }
    }
}
