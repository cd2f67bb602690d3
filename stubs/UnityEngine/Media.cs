// Stand-in for UnityEngine (Unity engine API), written from this project's calls.
// Nothing is heard or drawn: sounds, animations and particles keep their state and play for their length in game time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }

    public sealed class AudioClip : Object
    {
        /// <summary>
        /// Clips not made by Create report a fixed one-second length and 44100 samples at 44100 Hz,
        /// not the real values that Unity gives.
        /// </summary>
        public float length { get; private set; } = 1f;
        public int samples { get; private set; } = 44100;
        public int frequency { get; private set; } = 44100;
        public int channels { get; private set; } = 1;
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
        public bool LoadAudioData() => true;
        public bool UnloadAudioData() => true;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0 };
    }

    public sealed class AudioSource : AudioBehaviour
    {
        float m_start = -1, m_pausedAt = -1;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public bool ignoreListenerPause { get; set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        /// <summary>
        /// Time is measured from the play start with no wrapping, so a looping source's time grows
        /// past the clip length and is negative during PlayDelayed, while Unity keeps it within the
        /// clip.
        /// </summary>
        public float time { get => m_start < 0 ? 0 : (m_pausedAt >= 0 ? m_pausedAt : Time.time) - m_start; set => m_start = Time.time - value; }
        public bool isPlaying => m_start >= 0 && m_pausedAt < 0 && clip != null && (loop || Time.time - m_start < clip.length / Math.Max(0.01f, Math.Abs(pitch)));
        public void Play() { m_start = Time.time; m_pausedAt = -1; }
        /// <summary>
        /// The delay is ignored and playback starts now, whereas in Unity this overload delays by
        /// that many samples at 44.1 kHz.
        /// </summary>
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) { m_start = Time.time + delay; m_pausedAt = -1; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_start = -1; m_pausedAt = -1; }
        public void Pause() { if (m_start >= 0 && m_pausedAt < 0) m_pausedAt = Time.time; }
        public void UnPause() { if (m_pausedAt >= 0) { m_start += Time.time - m_pausedAt; m_pausedAt = -1; } }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class AnimationClip : Motion
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public bool isLooping => wrapMode == WrapMode.Loop;
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
        public void AddEvent(AnimationEvent evt) { var l = new List<AnimationEvent>(events) { evt }; events = l.ToArray(); }
        public void SampleAnimation(GameObject go, float time) { }
    }
    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public string stringParameter { get; set; }
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        /// <summary>
        /// The indexer always gives null and ignores assignments, whereas Unity gets and sets the
        /// override clip for that name.
        /// </summary>
        public AnimationClip this[string name] { get => null; set { } }
    }

    public struct AnimatorStateInfo
    {
        internal int m_hash; internal float m_time, m_length, m_speed; internal bool m_loop;
        public int fullPathHash => m_hash;
        public int shortNameHash => m_hash;
        public int nameHash => m_hash;
        public float normalizedTime => m_time;
        public float length => m_length;
        public float speed => m_speed;
        public float speedMultiplier => 1f;
        public bool loop => m_loop;
        public int tagHash => 0;
        public bool IsName(string name) => Animator.StringToHash(name) == m_hash;
        /// <summary>
        /// Tags are not kept: IsTag is always false and tagHash is 0, while Unity compares against
        /// the state's tag.
        /// </summary>
        public bool IsTag(string tag) => false;
    }
    public struct AnimatorClipInfo
    {
        internal AnimationClip m_clip;
        public AnimationClip clip => m_clip;
        public float weight => 1f;
    }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    // One layer, one state at a time; the state's time runs with game time and its parameters are held.
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_params = new Dictionary<int, object>();
        RuntimeAnimatorController m_controller;
        int m_state;
        float m_stateStart = Time.time, m_stateOffset;
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public Avatar avatar { get; set; }
        public bool isInitialized => m_controller != null;
        public bool hasBoundPlayables => m_controller != null;
        public int layerCount => 1;
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get
            {
                if (m_controller == null && m_go != null && m_go.InPlaceholder)
                    m_controller = new RuntimeAnimatorController { name = name, animationClips = new[] { new AnimationClip { name = name } } };
                return m_controller;
            }
            set => m_controller = value;
        }
        AnimationClip Clip { get { var c = runtimeAnimatorController; return c != null && c.animationClips.Length > 0 ? c.animationClips[0] : null; } }
        // The state's clock runs while the animator is enabled only.
        float StateTime => (m_enabled ? (Time.time - m_stateStart) * speed : 0) + m_stateOffset;
        internal void EnabledChanged() { if (m_enabled) m_stateStart = Time.time; else m_stateOffset += (Time.time - m_stateStart) * speed; }

        /// <summary>
        /// This is a simple polynomial hash whose numbers differ from Unity's, so hash values
        /// copied from Unity will not find the same parameter or state here.
        /// </summary>
        public static int StringToHash(string name) { unchecked { int h = 23; foreach (var ch in name ?? "") h = h * 31 + ch; return h; } }
        public void SetTrigger(string name) => m_params[StringToHash(name)] = true;
        public void SetTrigger(int id) => m_params[id] = true;
        public void ResetTrigger(string name) => m_params.Remove(StringToHash(name));
        public void ResetTrigger(int id) => m_params.Remove(id);
        public void SetBool(string name, bool value) => m_params[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => m_params[id] = value;
        public bool GetBool(string name) => m_params.TryGetValue(StringToHash(name), out var v) && v is bool b && b;
        public bool GetBool(int id) => m_params.TryGetValue(id, out var v) && v is bool b && b;
        public void SetInteger(string name, int value) => m_params[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => m_params[id] = value;
        public int GetInteger(string name) => m_params.TryGetValue(StringToHash(name), out var v) && v is int i ? i : 0;
        public void SetFloat(string name, float value) => m_params[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => m_params[id] = value;
        /// <summary>
        /// Damping is ignored and the value is set at once, while Unity moves the parameter toward
        /// it over dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
        public float GetFloat(string name) => m_params.TryGetValue(StringToHash(name), out var v) && v is float f ? f : 0f;
        public float GetFloat(int id) => m_params.TryGetValue(id, out var v) && v is float f ? f : 0f;

        public void Play(string stateName) => Play(StringToHash(stateName), -1, 0f);
        public void Play(string stateName, int layer) => Play(StringToHash(stateName), layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(stateName), layer, normalizedTime);
        public void Play(int stateNameHash) => Play(stateNameHash, -1, 0f);
        public void Play(int stateNameHash, int layer) => Play(stateNameHash, layer, 0f);
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            m_state = stateNameHash; m_stateStart = Time.time;
            m_stateOffset = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime * (Clip?.length ?? 1f);
        }
        /// <summary>
        /// There is no blending: CrossFade switches state at once and IsInTransition is always
        /// false, unlike Unity's timed transition.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration) => Play(stateName);
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) => Play(stateName, layer);
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTime) => Play(stateName, layer, normalizedTime);
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) => Play(stateName);
        public void Update(float deltaTime) { m_stateOffset += deltaTime * speed; }
        public void Rebind() { m_params.Clear(); m_state = 0; m_stateStart = Time.time; m_stateOffset = 0; }
        public void StopPlayback() { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            var len = Clip?.length ?? 1f;
            return new AnimatorStateInfo { m_hash = m_state, m_length = len, m_speed = speed, m_time = len > 0 ? StateTime / len : 1f, m_loop = Clip != null && Clip.isLooping };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => default;
        public bool IsInTransition(int layerIndex) => false;
        public int GetCurrentAnimatorClipInfoCount(int layerIndex) => Clip != null ? 1 : 0;
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => Clip != null ? new[] { new AnimatorClipInfo { m_clip = Clip } } : new AnimatorClipInfo[0];
        public float GetLayerWeight(int layerIndex) => 1f;
        public void SetLayerWeight(int layerIndex, float weight) { }
    }

    public sealed class AnimationState
    {
        internal Animation m_owner;
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public float time { get; set; }
        public float normalizedTime { get => clip != null && clip.length > 0 ? time / clip.length : 0; set => time = value * (clip?.length ?? 0); }
        public float speed { get; set; } = 1f;
        public float length => clip?.length ?? 0;
        public float weight { get; set; } = 1f;
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    // Legacy animation: a clip plays for its length (forever when looping).
    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_states = new List<AnimationState>();
        AnimationState m_playing;
        float m_start;
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimatorCullingMode cullingType { get; set; }
        public AnimationState this[string name] => State(name);
        public int GetClipCount() => m_states.Count;
        AnimationState State(string name)
        {
            var s = m_states.Find(x => x.name == name);
            if (s == null && clip != null && (name == null || clip.name == name)) { s = new AnimationState { m_owner = this, clip = clip, name = clip.name, wrapMode = wrapMode }; m_states.Add(s); }
            return s;
        }
        public void AddClip(AnimationClip clip, string newName) { RemoveClip(newName); m_states.Add(new AnimationState { m_owner = this, clip = clip, name = newName, wrapMode = wrapMode }); }
        public void RemoveClip(string clipName) => m_states.RemoveAll(s => s.name == clipName);
        public void RemoveClip(AnimationClip clip) => m_states.RemoveAll(s => s.clip == clip);
        public AnimationClip GetClip(string name) => State(name)?.clip;
        public bool Play() => Play(clip?.name);
        public bool Play(PlayMode mode) => Play();
        public bool Play(string animation, PlayMode mode) => Play(animation);
        public bool Play(string animation)
        {
            var s = animation == null ? null : State(animation);
            if (s == null) { m_playing = null; return false; }
            m_playing = s; s.time = 0; s.enabled = true; m_start = Time.time;
            return true;
        }
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation);
        /// <summary>
        /// The clip starts at once, not after the current one as in Unity, and the state being
        /// played is returned rather than a queued copy.
        /// </summary>
        public AnimationState PlayQueued(string animation) { Play(animation); return m_playing; }
        public void Stop() { if (m_playing != null) m_playing.enabled = false; m_playing = null; }
        public void Stop(string name) { if (m_playing != null && m_playing.name == name) Stop(); }
        public void Rewind() { m_start = Time.time; }
        public void Rewind(string name) => Rewind();
        public void Sample() { }
        public bool isPlaying
        {
            get
            {
                if (m_playing == null || !isActiveAndEnabled) return false;
                var wm = m_playing.wrapMode != WrapMode.Default ? m_playing.wrapMode : m_playing.clip.wrapMode;
                if (wm == WrapMode.Loop || wm == WrapMode.PingPong || wm == WrapMode.ClampForever) return true;
                return (Time.time - m_start) * m_playing.speed < m_playing.length;
            }
        }
        public bool IsPlaying(string name) => isPlaying && m_playing.name == name;
        public IEnumerator GetEnumerator() { if (clip != null) State(clip.name); return m_states.ToArray().GetEnumerator(); }
    }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public struct Keyframe { public float time, value, inTangent, outTangent; public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; } }
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys { get; set; }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public int length => keys.Length;
        public float Evaluate(float t)
        {
            if (keys.Length == 0) return 0;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time) return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, t));
            return keys[keys.Length - 1].value;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) => new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        /// <summary>
        /// This gives a straight line, whereas Unity's EaseInOut has flat tangents at both ends, so
        /// the values in between generally differ.
        /// </summary>
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) => Linear(timeStart, valueStart, timeEnd, valueEnd);
    }
    [Serializable]
    public class Gradient { public Color Evaluate(float time) => Color.white; }
}
