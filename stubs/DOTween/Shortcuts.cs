// Stand-in for DOTween's shortcuts on engine types (DG.Tweening.ShortcutExtensions), written from this project's calls.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static float Snap(float v, bool snapping) => snapping ? (float)Math.Round(v) : v;
        static Vector3 Snap(Vector3 v, bool snapping) => snapping ? new Vector3(Snap(v.x, true), Snap(v.y, true), Snap(v.z, true)) : v;

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.Vec(target, () => target.position, v => target.position = Snap(v, snapping), endValue, duration);
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Float(target, () => target.position.x, x => { var p = target.position; p.x = Snap(x, snapping); target.position = p; }, endValue, duration);
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Float(target, () => target.position.y, y => { var p = target.position; p.y = Snap(y, snapping); target.position = p; }, endValue, duration);
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.Vec(target, () => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration);
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Float(target, () => target.localPosition.x, x => { var p = target.localPosition; p.x = Snap(x, snapping); target.localPosition = p; }, endValue, duration);
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Float(target, () => target.localPosition.y, y => { var p = target.localPosition; p.y = Snap(y, snapping); target.localPosition = p; }, endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Vec(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        public static Tweener DOScale(this Transform target, float endValue, float duration) => DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        public static Tweener DOScaleX(this Transform target, float endValue, float duration) =>
            DOTween.Float(target, () => target.localScale.x, x => { var s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration);
        public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
            DOTween.Float(target, () => target.localScale.y, y => { var s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);
        public static Tweener DOScaleZ(this Transform target, float endValue, float duration) =>
            DOTween.Float(target, () => target.localScale.z, z => { var s = target.localScale; s.z = z; target.localScale = s; }, endValue, duration);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(target, () => target.rotation, q => target.rotation = q, endValue, duration, mode);
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(target, () => target.localRotation, q => target.localRotation = q, endValue, duration, mode);

        // Fast: the shortest way to the end angles; FastBeyond360: straight through the Euler angles;
        // *AxisAdd: the end value is added as a rotation about the world or the local axes.
        static Tweener Rotate(Transform target, Func<Quaternion> get, Action<Quaternion> set, Vector3 end, float duration, RotateMode mode)
        {
            var t = new Core.TweenerCore<Quaternion, Vector3, Plugins.Options.NoOptions>(target, duration);
            t.m_startup = () =>
            {
                Quaternion q0 = get();
                Vector3 e0 = q0.eulerAngles, change = end;
                if (mode == RotateMode.WorldAxisAdd) return p => set(Quaternion.Euler(change * p) * q0);
                if (mode == RotateMode.LocalAxisAdd) return p => set(q0 * Quaternion.Euler(change * p));
                if (!t.m_relative) change = end - e0;
                if (mode == RotateMode.Fast)
                    change = new Vector3(Mathf.DeltaAngle(0, change.x), Mathf.DeltaAngle(0, change.y), Mathf.DeltaAngle(0, change.z));
                return p => set(Quaternion.Euler(e0 + change * p));
            };
            return t;
        }

        // Shakes the scale away from its start and back, dying out by the end; elasticity scales the
        // swing past the start.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            var t = new Core.TweenerCore<Vector3, Vector3[], Plugins.Options.NoOptions>(target, duration);
            t.m_startup = () =>
            {
                Vector3 s = target.localScale;
                return p =>
                {
                    // DOTween's DOPunchScale clamps elasticity to the range 0 to 1 and steps
                    // through a list of waypoints worked out from vibrato. This stub uses
                    // elasticity as given, with no clamp. It swings along one sine wave with
                    // vibrato + 1 half waves, shrunk linearly by (1 - p). For example, vibrato 10
                    // gives 11 half waves, and at p = 0.5 each swing is at half its height.
                    float o = (float)Math.Sin(p * Math.PI * (vibrato + 1));
                    target.localScale = s + punch * ((o < 0 ? o * elasticity : o) * (1 - p));
                };
            };
            return t;
        }

        public static Tweener DOFade(this Material target, float endValue, float duration) =>
            DOTween.Float(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOPause(this Component target) => DOTween.Each(target, t => t.m_playing = false);
    }
}
