// Stand-in for EZ Camera Shake (EZCameraShake), written from this project's calls: shakes with a
// fade in and out that move the shaker's transform about its rest pose.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        readonly List<CameraShakeInstance> m_shakes = new List<CameraShakeInstance>();

        public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime, Vector3 posInfluence, Vector3 rotInfluence)
        {
            var s = new CameraShakeInstance(magnitude, roughness, fadeInTime) { m_pos = posInfluence, m_rot = rotInfluence };
            m_shakes.Add(s);
            return s;
        }

        void Update()
        {
            Vector3 pos = Vector3.zero, rot = Vector3.zero;
            foreach (var s in m_shakes.ToArray())
            {
                if (!s.IsShaking && s.DeleteOnInactive) { m_shakes.Remove(s); continue; }
                var amount = s.Step(Time.deltaTime);
                pos += Vector3.Scale(amount, s.m_pos);
                rot += Vector3.Scale(amount, s.m_rot);
            }
            // EZ Camera Shake adds RestPositionOffset and RestRotationOffset to the shake here.
            // This stub has no such offsets, so the rest pose is always zero local position and
            // zero rotation.
            transform.localPosition = pos;
            transform.localEulerAngles = rot;
        }
    }

    public class CameraShakeInstance
    {
        public bool DeleteOnInactive = true;
        internal Vector3 m_pos, m_rot;
        readonly float m_magnitude, m_roughness;
        static readonly System.Random s_rng = new System.Random();
        float m_fadeIn, m_fadeOut, m_fade, m_tick = (float)(s_rng.NextDouble() * 200 - 100);
        bool m_sustain = true;

        internal CameraShakeInstance(float magnitude, float roughness, float fadeInTime)
        {
            m_magnitude = magnitude; m_roughness = roughness; m_fadeIn = fadeInTime;
            m_fade = fadeInTime > 0 ? 0 : 1;
        }

        internal bool IsShaking => m_fade > 0 || m_sustain;

        public void StartFadeOut(float fadeOutTime)
        {
            if (fadeOutTime <= 0) m_fade = 0;
            m_fadeOut = fadeOutTime; m_fadeIn = 0; m_sustain = false;
        }

        // The noise offset for this frame, scaled by the magnitude and the fade.
        internal Vector3 Step(float dt)
        {
            var amount = new Vector3(Mathf.PerlinNoise(m_tick, 0) - 0.5f, Mathf.PerlinNoise(0, m_tick) - 0.5f, Mathf.PerlinNoise(m_tick, m_tick) - 0.5f)
                * (m_magnitude * m_fade);
            m_tick += dt * m_roughness;
            if (m_sustain) m_fade = m_fadeIn > 0 ? Mathf.Min(1, m_fade + dt / m_fadeIn) : 1;
            else m_fade = m_fadeOut > 0 ? Mathf.Max(0, m_fade - dt / m_fadeOut) : 0;
            return amount;
        }
    }
}
