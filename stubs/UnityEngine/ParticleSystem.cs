// Stand-in for UnityEngine (Unity engine API), written from this project's calls.
// Nothing is drawn: the system keeps its settings and its play state runs for its duration in game time.
using System;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }

    public sealed class ParticleSystem : Component
    {
        internal float m_duration = 5f, m_start = float.NegativeInfinity, m_pausedAt = -1, m_simSpeed = 1f, m_rate = 10f;
        internal bool m_loop = true, m_playOnAwake = true, m_collision, m_emission = true, m_stopped, m_prewarm;
        internal MinMaxCurve m_lifetime = 5f, m_speed = 5f, m_size = 1f, m_delay = 0f, m_rateCurve = 10f;
        internal MinMaxGradient m_color = Color.white;
        internal int m_max = 1000;
        internal ParticleSystemSimulationSpace m_space;
        internal ParticleSystemScalingMode m_scaling = ParticleSystemScalingMode.Local;

        float Elapsed => (m_pausedAt >= 0 ? m_pausedAt : Time.time) - m_start;
        // A system that was never told otherwise plays from the start, as playOnAwake does.
        bool Running => !m_stopped && (m_start != float.NegativeInfinity || m_playOnAwake) && (m_loop || m_start == float.NegativeInfinity && Time.time < m_duration || Elapsed < m_duration + m_lifetime.constant);
        public bool isPlaying => Running && m_pausedAt < 0 && m_go != null && m_go.activeInHierarchy;
        public bool isEmitting => isPlaying && m_emission;
        public bool isStopped => !Running;
        public bool isPaused => m_pausedAt >= 0;
        /// <summary>
        /// This is only 1 while the system plays and 0 otherwise, because no particles exist in
        /// this stub. Unity returns the number of live particles.
        /// </summary>
        public int particleCount => isPlaying ? 1 : 0;
        public float time { get => m_start == float.NegativeInfinity ? 0 : Elapsed; set => m_start = Time.time - value; }
        public float duration => m_duration;
        public float startLifetime { get => m_lifetime.constant; set => m_lifetime = value; }
        public float startSpeed { get => m_speed.constant; set => m_speed = value; }
        public float startSize { get => m_size.constant; set => m_size = value; }
        public float startDelay { get => m_delay.constant; set => m_delay = value; }
        public Color startColor { get => m_color.color; set => m_color = value; }
        public bool loop { get => m_loop; set => m_loop = value; }
        public bool playOnAwake { get => m_playOnAwake; set => m_playOnAwake = value; }
        public float playbackSpeed { get => m_simSpeed; set => m_simSpeed = value; }
        public float emissionRate { get => m_rate; set => m_rate = value; }
        public bool enableEmission { get => m_emission; set => m_emission = value; }
        public int maxParticles { get => m_max; set => m_max = value; }

        public MainModule main => new MainModule(this);
        public CollisionModule collision => new CollisionModule(this);
        public EmissionModule emission => new EmissionModule(this);

        void Each(bool withChildren, Action<ParticleSystem> a)
        {
            if (!withChildren || m_go == null) { a(this); return; }
            foreach (var p in m_go.GetComponentsInChildren<ParticleSystem>(true)) a(p);
        }
        public void Play() => Play(true);
        public void Play(bool withChildren) => Each(withChildren, p => { if (p.m_pausedAt >= 0 && !p.m_stopped) { p.m_start += Time.time - p.m_pausedAt; } else p.m_start = Time.time; p.m_pausedAt = -1; p.m_stopped = false; });
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) => Stop(withChildren, ParticleSystemStopBehavior.StopEmitting);
        /// <summary>
        /// The stop behavior is ignored, and no emitted particles outlive the stop. IsAlive and
        /// isStopped change at once. In Unity, StopEmitting keeps IsAlive true until the particles
        /// already emitted have died.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) => Each(withChildren, p => { p.m_stopped = true; p.m_pausedAt = -1; });
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) => Each(withChildren, p => { if (p.m_pausedAt < 0) p.m_pausedAt = Time.time; });
        /// <summary>
        /// Both Clear overloads do nothing. Unity removes all live particles.
        /// </summary>
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) => Simulate(t, true, true);
        public void Simulate(float t, bool withChildren) => Simulate(t, withChildren, true);
        /// <summary>
        /// The restart flag is ignored, so the time is always set to t. Unity advances the system
        /// by t from its current time when restart is false.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart) => Each(withChildren, p => { p.m_start = Time.time - t; p.m_pausedAt = Time.time; p.m_stopped = false; });
        /// <summary>
        /// Nothing is emitted, and particleCount does not change. Unity emits count particles at
        /// once.
        /// </summary>
        public void Emit(int count) { }
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren) { bool alive = false; Each(withChildren, p => alive |= p.isPlaying); return alive; }

        public struct MainModule
        {
            readonly ParticleSystem s;
            internal MainModule(ParticleSystem s) { this.s = s; }
            public float duration { get => s.m_duration; set => s.m_duration = value; }
            public bool loop { get => s.m_loop; set => s.m_loop = value; }
            public bool prewarm { get => s.m_prewarm; set => s.m_prewarm = value; }
            public bool playOnAwake { get => s.m_playOnAwake; set => s.m_playOnAwake = value; }
            public MinMaxCurve startLifetime { get => s.m_lifetime; set => s.m_lifetime = value; }
            public MinMaxCurve startSpeed { get => s.m_speed; set => s.m_speed = value; }
            public MinMaxCurve startSize { get => s.m_size; set => s.m_size = value; }
            public MinMaxCurve startDelay { get => s.m_delay; set => s.m_delay = value; }
            public MinMaxGradient startColor { get => s.m_color; set => s.m_color = value; }
            public float simulationSpeed { get => s.m_simSpeed; set => s.m_simSpeed = value; }
            public int maxParticles { get => s.m_max; set => s.m_max = value; }
            public ParticleSystemSimulationSpace simulationSpace { get => s.m_space; set => s.m_space = value; }
            public ParticleSystemScalingMode scalingMode { get => s.m_scaling; set => s.m_scaling = value; }
        }
        public struct CollisionModule
        {
            readonly ParticleSystem s;
            internal CollisionModule(ParticleSystem s) { this.s = s; }
            public bool enabled { get => s.m_collision; set => s.m_collision = value; }
        }
        public struct EmissionModule
        {
            readonly ParticleSystem s;
            internal EmissionModule(ParticleSystem s) { this.s = s; }
            public bool enabled { get => s.m_emission; set => s.m_emission = value; }
            public MinMaxCurve rateOverTime { get => s.m_rateCurve; set { s.m_rateCurve = value; s.m_rate = value.constant; } }
        }
        [Serializable]
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public MinMaxCurve(float constant) { mode = ParticleSystemCurveMode.Constant; this.constant = constant; constantMin = constantMax = constant; curveMultiplier = 1; }
            public MinMaxCurve(float min, float max) { mode = ParticleSystemCurveMode.TwoConstants; constant = max; constantMin = min; constantMax = max; curveMultiplier = 1; }
            public float Evaluate(float time) => mode == ParticleSystemCurveMode.TwoConstants ? Mathf.Lerp(constantMin, constantMax, 0.5f) : constant;
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
        [Serializable]
        public struct MinMaxGradient
        {
            public Color color { get; set; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public MinMaxGradient(Color color) { this.color = colorMin = colorMax = color; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }
    }
}
