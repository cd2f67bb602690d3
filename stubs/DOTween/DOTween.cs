// Stand-in for DOTween (DG.Tweening, Demigiant's tween engine), written from this project's calls:
// tweens and sequences that run over their duration in the engine's frame loop (Engine.AfterUpdate).
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only the eases this project uses are listed. DOTween has many more, such as Back, Elastic
    /// and Bounce, and their variants.
    /// </summary>
    public enum Ease { Linear, InOutSine, OutQuad, InOutQuad, InCubic, OutCubic, OutQuart, OutExpo }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public delegate void TweenCallback();
    public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);

    public static class DOTween
    {
        static readonly List<Tween> s_tweens = new List<Tween>();
        static DOTween() { Engine.AfterUpdate += Update; }

        internal static void Add(Tween t) => s_tweens.Add(t);

        // Once a frame: every playing top-level tween moves on by the scaled frame time.
        static void Update()
        {
            foreach (var t in s_tweens.ToArray())
                if (t.m_active && t.m_parent == null && t.m_playing) t.Step(Time.deltaTime);
            s_tweens.RemoveAll(t => !t.m_active || t.m_parent != null);
        }

        public static Sequence Sequence() => new Sequence();

        public static TweenerCore<float, float, NoOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Make(null, getter.Invoke, setter.Invoke, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);
        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
            Make(null, getter.Invoke, setter.Invoke, endValue, duration, (a, b, p) => (int)Math.Round(a + (b - a) * (double)p), (a, b) => a + b);
        public static TweenerCore<long, long, NoOptions> To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration) =>
            Make(null, getter.Invoke, setter.Invoke, endValue, duration, (a, b, p) => (long)Math.Round(a + (b - a) * (double)p), (a, b) => a + b);

        public static int Kill(object targetOrId, bool complete = false) => Each(targetOrId, t => t.DoKill(complete));
        /// <summary>
        /// The destroy argument is ignored here. In DOTween, true also destroys its manager object
        /// and resets its settings.
        /// </summary>
        public static void Clear(bool destroy = false)
        {
            foreach (var t in s_tweens) t.Deactivate();
            s_tweens.Clear();
        }

        internal static int Each(object target, Action<Tween> act)
        {
            if (target == null) return 0;
            int n = 0;
            foreach (var t in s_tweens.ToArray())
                if (t.m_active && t.m_parent == null && ReferenceEquals(t.m_target, target)) { act(t); n++; }
            return n;
        }

        // A tweener of one value: the start is read when it starts (after its delay), the end is
        // made relative to it by SetRelative.
        internal static TweenerCore<T, T, NoOptions> Make<T>(object target, Func<T> get, Action<T> set, T end, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            var t = new TweenerCore<T, T, NoOptions>(target, duration);
            t.m_startup = () =>
            {
                T s = get(), e = t.m_relative && add != null ? add(s, end) : end;
                return p => set(lerp(s, e, p));
            };
            return t;
        }
        internal static Tweener Float(object target, Func<float> get, Action<float> set, float end, float duration) =>
            Make(target, get, set, end, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);
        internal static Tweener Vec(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration) =>
            Make(target, get, set, end, duration, Vector3.LerpUnclamped, (a, b) => a + b);
        internal static Tweener Col(object target, Func<Color> get, Action<Color> set, Color end, float duration) =>
            Make(target, get, set, end, duration, Color.LerpUnclamped, (a, b) => a + b);
    }

    public abstract class Tween
    {
        internal object m_target;
        internal Sequence m_parent;
        internal float m_duration, m_delay, m_pos;
        internal int m_loops = 1;
        internal LoopType m_loopType;
        internal Ease m_ease = Ease.OutQuad;
        internal bool m_relative, m_autoKill = true, m_active = true, m_playing = true, m_started, m_completed;
        internal TweenCallback m_onStart, m_onUpdate, m_onComplete, m_onKill;

        internal Tween(object target, float duration) { m_target = target; m_duration = Math.Max(0f, duration); DOTween.Add(this); }

        internal float Full => m_loops < 0 ? float.PositiveInfinity : m_duration * m_loops;
        internal Tween Root { get { var t = this; while (t.m_parent != null) t = t.m_parent; return t; } }

        // Frame step of a top-level tween: its delay first, then its timeline.
        internal void Step(float dt)
        {
            if (m_delay > 0) { m_delay -= dt; if (m_delay > 0) return; dt = -m_delay; m_delay = 0; }
            if (Goto(m_pos + dt) && m_active) { if (m_autoKill) DoKill(false); else m_playing = false; }
        }

        // Moves forward to a position (over all loops), firing OnStart, OnUpdate and OnComplete;
        // true once the end is reached.
        internal bool Goto(float to)
        {
            if (!m_started)
            {
                m_started = true;
                Startup();
                if (m_active) Fire(m_onStart);
                if (!m_active) return false;
            }
            float full = Full;
            if (to > full) to = full;
            float from = m_pos;
            m_pos = to;
            Render(from, to);
            if (!m_active) return false;
            Fire(m_onUpdate);
            if (to >= full && !m_completed) { m_completed = true; Fire(m_onComplete); }
            return to >= full;
        }

        internal virtual void Startup() { }
        internal abstract void Render(float from, float to);
        // Puts the tween at a position without callbacks (rewinds inside sequences).
        internal abstract void Seek(float pos);

        internal void Split(float pos, out int loop, out float local)
        {
            if (m_duration <= 0) { loop = 0; local = 0; return; }
            loop = (int)(pos / m_duration);
            local = pos - loop * m_duration;
            if (m_loops > 0 && loop >= m_loops) { loop = m_loops - 1; local = m_duration; }
        }
        internal bool Mirrored(int loop) => m_loopType == LoopType.Yoyo && loop % 2 == 1;

        internal void DoComplete()
        {
            if (!m_active || m_parent != null || m_loops < 0) return;
            m_delay = 0;
            Goto(Full);
            if (m_active && m_autoKill) DoKill(false);
        }

        internal void DoKill(bool complete)
        {
            if (!m_active || m_parent != null) return;
            if (complete && m_loops >= 0) { m_delay = 0; Goto(Full); if (!m_active) return; }
            Deactivate();
            Fire(m_onKill);
        }
        internal virtual void Deactivate() => m_active = false;

        // Callbacks run in DOTween's safe mode: an error is logged as a warning and play goes on.
        internal static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { UnityEngine.Debug.LogWarning("DOTween: an error inside a tween callback was taken care of > " + e.Message + "\n" + e.StackTrace); }
        }
    }

    public class Tweener : Tween
    {
        internal Func<Action<float>> m_startup;
        Action<float> m_apply;

        internal Tweener(object target, float duration) : base(target, duration) { }

        internal override void Startup() => Safe(() => m_apply = m_startup?.Invoke());

        internal override void Render(float from, float to) => Apply(to);
        internal override void Seek(float pos) { m_pos = pos; m_completed = pos > 0 && pos >= Full; Apply(pos); }

        void Apply(float pos)
        {
            if (m_apply == null) return;
            float p = 1;
            if (m_duration > 0)
            {
                Split(pos, out int loop, out float local);
                p = local / m_duration;
                if (Mirrored(loop)) p = 1 - p;
            }
            float e = EaseManager.Evaluate(m_ease, null, p, 1, 0, 0);
            Safe(() => m_apply(e));
        }

        // Safe mode: a destroyed target or a failing getter/setter kills the tween (or its sequence).
        void Safe(Action a)
        {
            string err = null;
            if (m_target is UnityEngine.Object o && !o) err = "the target was destroyed";
            else try { a(); } catch (Exception e) { err = e.Message; }
            var root = Root;
            if (err == null || !root.m_active) return;
            UnityEngine.Debug.LogWarning("DOTween: target or field is missing/null > " + err);
            root.Deactivate();
            Fire(root.m_onKill);
        }
    }

    public sealed class Sequence : Tween
    {
        internal sealed class Item { public float at; public Tween tween; public TweenCallback call; public float End => tween == null ? at : at + tween.Full; }
        internal List<Item> m_items = new List<Item>();
        internal float m_lastInsert;
        bool m_fresh = true;

        internal Sequence() : base(null, 0) { m_ease = Ease.Linear; }

        internal Sequence Add(float at, Tween t)
        {
            if (t == null || !t.m_active || t.m_parent != null || t == this) return this;
            at += t.m_delay;
            t.m_delay = 0; t.m_parent = this; t.m_autoKill = false;
            if (t.m_loops < 0) t.m_loops = 1;
            m_lastInsert = at;
            m_items.Add(new Item { at = at, tween = t });
            m_duration = Math.Max(m_duration, at + t.Full);
            return this;
        }
        internal Sequence InsertCall(float at, TweenCallback cb)
        {
            m_items.Add(new Item { at = at, call = cb });
            m_duration = Math.Max(m_duration, at);
            return this;
        }
        internal Sequence Shift(float by)
        {
            foreach (var i in m_items) i.at += by;
            m_duration += by; m_lastInsert += by;
            return this;
        }

        internal override void Startup() => m_items = m_items.OrderBy(i => i.at).ToList();

        internal override void Render(float from, float to)
        {
            Split(from, out int l0, out float a);
            Split(to, out int l1, out float b);
            while (l0 < l1)
            {
                RenderLoop(a, m_duration, Mirrored(l0));
                if (!m_active) return;
                l0++; a = 0;
                if (!Mirrored(l0)) Rewind();
            }
            RenderLoop(a, b, Mirrored(l1));
        }

        // One loop forward from a to b: callbacks in (a, b] (from a itself on a fresh loop), nested
        // tweens whose span meets the window moved to their own position (their end once b passes it).
        void RenderLoop(float a, float b, bool mirror)
        {
            bool fresh = m_fresh;
            m_fresh = false;
            if (mirror) { for (int i = m_items.Count - 1; i >= 0; i--) m_items[i].tween?.Seek(Clamp(m_duration - b - m_items[i].at, m_items[i].tween.Full)); return; }
            foreach (var it in m_items.ToArray())
            {
                if (!m_active) return;
                if (it.call != null) { if ((fresh ? it.at >= a : it.at > a) && it.at <= b) Fire(it.call); continue; }
                var t = it.tween;
                if (b < it.at || a > it.End || (a == it.End && t.m_completed)) continue;
                t.Goto(b >= it.End ? t.Full : b - it.at);
            }
        }

        void Rewind()
        {
            for (int i = m_items.Count - 1; i >= 0; i--) m_items[i].tween?.Seek(0);
            m_fresh = true;
        }

        internal override void Seek(float pos)
        {
            Split(pos, out int loop, out float local);
            if (Mirrored(loop)) local = m_duration - local;
            var items = pos < m_pos ? Enumerable.Reverse(m_items) : m_items;
            foreach (var it in items.ToArray()) it.tween?.Seek(Clamp(local - it.at, it.tween.Full));
            m_pos = pos; m_completed = pos > 0 && pos >= Full; m_fresh = pos <= 0;
        }

        static float Clamp(float v, float max) => v < 0 ? 0 : v > max ? max : v;

        internal override void Deactivate()
        {
            base.Deactivate();
            foreach (var i in m_items) i.tween?.Deactivate();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.m_ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null) t.m_delay = delay; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { if (t != null) t.m_relative = true; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween => SetLoops(t, loops, LoopType.Restart);
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null || t.m_parent != null) return t;
            t.m_loops = loops < 0 ? -1 : Math.Max(1, loops);
            t.m_loopType = loopType;
            return t;
        }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.m_onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.m_onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.m_onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.m_onKill = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) => s.Add(s.m_duration, t);
        public static Sequence Join(this Sequence s, Tween t) => s.Add(s.m_lastInsert, t);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.Add(atPosition, t);
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.InsertCall(s.m_duration, callback);
        public static Sequence AppendInterval(this Sequence s, float interval) { s.m_duration += Math.Max(0f, interval); return s; }
        public static Sequence PrependCallback(this Sequence s, TweenCallback callback) => s.InsertCall(0, callback);
        public static Sequence PrependInterval(this Sequence s, float interval) => s.Shift(Math.Max(0f, interval));
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) => t?.DoKill(complete);
        public static void Complete(this Tween t) => t?.DoComplete();
        public static T Play<T>(this T t) where T : Tween { if (t != null && t.m_active) t.m_playing = true; return t; }
        public static T Pause<T>(this T t) where T : Tween { if (t != null && t.m_active) t.m_playing = false; return t; }
        public static bool IsPlaying(this Tween t) => t != null && t.m_active && t.m_playing;
        public static bool IsActive(this Tween t) => t != null && t.m_active;
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Unlike DOTween's TweenerCore, this has no getter, setter, startValue or endValue fields.
    /// Start and end values live only inside the closure that DOTween.Make builds.
    /// </summary>
    public sealed class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal TweenerCore(object target, float duration) : base(target, duration) { }
    }
}

namespace DG.Tweening.Core.Easing
{
    public static class EaseManager
    {
        /// <summary>
        /// overshootOrAmplitude and period are ignored here. DOTween uses them only for the Back
        /// and Elastic eases, which this enum lacks.
        /// </summary>
        public static float Evaluate(Ease easeType, EaseFunction customEase, float time, float duration, float overshootOrAmplitude, float period)
        {
            if (customEase != null) return customEase(time, duration, overshootOrAmplitude, period);
            float t = duration > 0 ? time / duration : 1, u = 1 - t;
            switch (easeType)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * u * u;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - u * u * u;
                case Ease.OutQuart: return 1 - u * u * u * u;
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                default: return 1 - u * u;
            }
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    // Only the namespace is imported (_NewAccount.cs); no path tweens are made.
    public class Path { }
}
