/*
 * Plays game audio through one AudioSource per AudioType, all added to this object in Awake, and
 * can also drive AudioSources owned by callers. Sound ids become resource paths in GetClipName,
 * clips are loaded once and cached by path, and PlaySoundDeferred either swaps the clip at once or
 * starts a coroutine that fades the old clip out with DoStopSound and the new one in. The volume
 * set on each managed source is its own level times a scale: the BGM scale for AS_Bgm, the shared
 * sound scale for every other type. Awake must run before other calls, because BgmVolume, BgmPitch
 * and StopAll index the source dictionary without checking it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public enum AudioType
{
    AS_Bgm = 0,					// 背景音
	AS_Operation,				// 操作音
	AS_UI,						// 界面音
	AS_Role,					// 角色音
	AS_BattldSkill,				// 战斗技能音
	AS_BattleBuff,				// 战斗buf音
    /// <summary>
    /// Marks the end of the real types; it follows AS_BattleBuff, so loops that
    /// stop below it give every type a source.
    /// </summary>
    AudioTypeValue,
}

public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// Cache entry holding a loaded clip; GetClipInfo stores one per resource path.
	/// </summary>
	public class AudioClipInfo
	{
		public AudioClip m_clip;

		public AudioClipInfo(AudioClip clip)
        {
			m_clip = clip;
		}
	}

	/// <summary>
	/// Keeps the unscaled level next to its source, so that when a scale changes the source volume
	/// can be rebuilt as m_volume times the new scale.
	/// </summary>
	private class AudioSourceInfo
    {
		public AudioSource m_source;
		public float m_volume = 1.0f;

		public AudioSourceInfo(AudioSource source)
        {
			m_source = source;
		}
	}
	
	private struct AudioQueueItem
    {
		public string m_clipName;
		public float m_volume;
		public float m_pitch;
		public float m_delay;

        public AudioQueueItem(string clipName, float volume, float pitch, float delay)
        {
			m_clipName = clipName;
			m_volume = volume;
			m_pitch = pitch;
			m_delay = delay;
        }
	}
	
	/// <summary>
	/// Clip cache keyed by resource path such as "Audio/12"; entries are added on the first
	/// successful load and nothing here removes them.
	/// </summary>
	private Dictionary<string, AudioClipInfo> m_audioClipInfoDIc = new Dictionary<string, AudioClipInfo>();
	/// <summary>
	/// Filled by Init with one entry per type below AudioTypeValue, and emptied in OnDestroy.
	/// </summary>
	private Dictionary<AudioType, AudioSourceInfo> m_audioSourceInfoDIc = new Dictionary<AudioType, AudioSourceInfo>();

	private List<AudioQueueItem> m_playQueueList = new List<AudioQueueItem>();

	/// <summary>
	/// Both setters keep these at zero or above; at zero the play paths skip Play instead of
	/// playing silently.
	/// </summary>
	private float m_bgmVolumeScale = 1.0f;
	private float m_soundVolumeScale = 1.0f;
	
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; SoundTrigger checks it for null before using it.
    /// </summary>
    public static AudioManager Instace
    {
        get; set;
    }

    public float BgmVolume
    {
        get { return m_bgmVolumeScale; }
        set
        {
            // Negative values become 0. A positive scale reapplies level × scale and resumes BGM,
            // which only plays again if the source holds a clip and is not already playing. Zero
            // pauses BGM rather than stopping it. Example: level 0.8 and scale 0.5 give a source
            // volume of 0.4.
            m_bgmVolumeScale = Mathf.Max(0f, value);
            if (m_bgmVolumeScale > 0f)
            {
                AudioSourceInfo sourceInfo = m_audioSourceInfoDIc[AudioType.AS_Bgm];
                sourceInfo.m_source.volume = sourceInfo.m_volume * m_bgmVolumeScale;
                ResumeSound(AudioType.AS_Bgm);
            }
            else
            {
                PauseSound(AudioType.AS_Bgm);
            }
        }
    }

    public float BgmPitch
    {
        get
        {
            // Reads and writes the BGM source directly; the dictionary indexer throws
            // KeyNotFoundException before Init or after OnDestroy.
            return m_audioSourceInfoDIc[AudioType.AS_Bgm].m_source.pitch;
        }
        set { m_audioSourceInfoDIc[AudioType.AS_Bgm].m_source.pitch = value; }
    }

    public float SoundVolume
    {
        get { return m_soundVolumeScale; }
        set
        {
            // Reapplies level × scale to every non-BGM source. Unlike BgmVolume it neither pauses
            // nor resumes, so at zero any sound already playing continues, silently.
            m_soundVolumeScale = Mathf.Max(0f, value);
            foreach (KeyValuePair<AudioType, AudioSourceInfo> item in m_audioSourceInfoDIc)
            {
                if (item.Key == AudioType.AS_Bgm) continue;
                AudioSourceInfo sourceInfo = item.Value;
                sourceInfo.m_source.volume = sourceInfo.m_volume * m_soundVolumeScale;
            }
        }
    }

    void Awake()
    {
        Instace = this;
        Init();
    }

	private void Init()
    {
		// Each type gets its own AudioSource component, so a new clip on one type never cuts off
		// another type.
		for (AudioType type = AudioType.AS_Bgm; type < AudioType.AudioTypeValue; type++)
		{
			var source = new AudioSourceInfo(gameObject.AddComponent<AudioSource>());
			source.m_source.loop = type == AudioType.AS_Bgm;
			m_audioSourceInfoDIc[type] = source;
		}

		// Only this object is checked, so a listener elsewhere in the scene, such as on a camera,
		// is not detected.
		if (this.GetComponent<AudioListener>() == null)
		{
			gameObject.AddComponent<AudioListener>();
		}
	}
	
	void OnDestroy()
    {
		// After the dictionary is cleared, the members that index it directly throw, while the
		// ones guarded by ContainsKey just return.
		m_playQueueList.Clear();

		for (AudioType type = AudioType.AS_Bgm; type < AudioType.AudioTypeValue; type++)
		{
			m_audioSourceInfoDIc[type].m_source.clip = null;
		}
		m_audioSourceInfoDIc.Clear();

        Instace = null;
	}

	#region 播放管理接口

	/// <summary>
	/// Passes every argument explicitly, so the fade here defaults to 0, an immediate switch, not
	/// PlaySoundDeferred's 0.25. forceWaitStop only matters when a fade is requested and the source
	/// is idle.
	/// </summary>
	public void PlaySound(AudioType sourceType, int soundId, float volume = 1f, float fadeDuration = 0f, float pitch = 1f, bool forceWaitStop = true)
    {
		 PlaySoundDeferred(sourceType, GetClipName(soundId), volume, fadeDuration, pitch, forceWaitStop);
	}

    /// <summary>
    /// The caller's source is never added to the dictionary, so later scale changes do not reach
    /// it. Its volume is based on the sound scale.
    /// </summary>
    public void PlaySound(AudioSource audio, int soundId, float volume = 1f, float fadeDuration = 0f, float pitch = 1f, bool forceWaitStop = true)
    {
        if (audio == null)
        {
            throw new System.Exception("the audioSource is null!");
        }

        PlaySoundDeferred(audio, GetClipName(soundId), volume, fadeDuration, pitch, forceWaitStop);
    }

    public void PauseSound(AudioType sourceType)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType)) return;
		var sourceInfo = m_audioSourceInfoDIc[sourceType];
		if (sourceInfo.m_source == null) return;
		if (sourceInfo.m_source.isPlaying) sourceInfo.m_source.Pause();
	}
	
	public void ResumeSound(AudioType sourceType)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType)) return;
		var sourceInfo = m_audioSourceInfoDIc[sourceType];
		if (sourceInfo.m_source == null) return;
		if (sourceInfo.m_source.clip && !sourceInfo.m_source.isPlaying) sourceInfo.m_source.Play();
	}

    public void StopSound(AudioType sourceType, float fadeDuration = 0.25f)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType)) return;
		var sourceInfo = m_audioSourceInfoDIc[sourceType];
		if (sourceInfo.m_source == null) return;
		
        // A source that is not playing, including a paused one, is left untouched. With a positive
        // fade the Stop happens in DoStopSound after the fade, not before this method returns.
        if (sourceInfo.m_source.isPlaying)
        {
			if (fadeDuration > 0.0f)
            {
				StartCoroutine(DoStopSound(sourceInfo, fadeDuration));
			}
			else
            {
                sourceInfo.m_source.Stop();
			}
		}
	}

    public void StopAll()
    {
        // Stops every managed source at once, with no fade; the clips stay assigned, so
        // ResumeSound can play them again.
        m_playQueueList.Clear();

        for (AudioType type = AudioType.AS_Bgm; type < AudioType.AudioTypeValue; type++)
        {
            var sourceInfo = m_audioSourceInfoDIc[type];
            sourceInfo.m_source.Stop();            
        }
    }

	public void SetAudioSourcePitch(AudioType sourceType, float pitch)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType)) return;
		var sourceInfo = m_audioSourceInfoDIc[sourceType];
        sourceInfo.m_source.pitch = pitch;
    }

    public void SetAudioSourceVolume(AudioType sourceType, float volume)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType)) return;
		var sourceInfo = m_audioSourceInfoDIc[sourceType];
        if (sourceInfo.m_source == null) return;
		// Stores the unscaled level and applies level × the matching scale, so later scale changes
		// keep this level.
		float soundvolumeScale = sourceType == AudioType.AS_Bgm ? m_bgmVolumeScale : m_soundVolumeScale;
		sourceInfo.m_volume = volume;
        sourceInfo.m_source.volume = sourceInfo.m_volume * soundvolumeScale;
    }

    public void SetAudioSourceMode(AudioType sourceType, bool isLoop)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType)) return;
		var sourceInfo = m_audioSourceInfoDIc[sourceType];
        if (sourceInfo.m_source == null) return;
        sourceInfo.m_source.loop = isLoop;
    }

    public bool IsPlaying(AudioType sourceType)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType)) return false;
        var audio = m_audioSourceInfoDIc[sourceType].m_source;
        if (audio == null) return false;
        var clip = audio.clip;
        // A source counts only if it has a clip assigned and is playing; a paused source reports
        // false.
        if (clip && audio.isPlaying) return true;
        return false;
    }

    #endregion

    #region 内部共用

    public string GetClipName(int soundId)
    {
        // Example: soundId 12 gives the resource path "Audio/12".
        return "Audio/" + soundId;
    } 

    public AudioClip GetClipInfo(string clipName)
	{
		// Returns null for a null or empty name and for a failed load. Failed loads are not
		// cached, so a missing path is loaded again on every call.
		if (!string.IsNullOrEmpty (clipName))
        {
            if (!m_audioClipInfoDIc.ContainsKey(clipName))
            {
                var clip = JDResources.Load<AudioClip>(clipName);
                if (clip == null) return null;
				m_audioClipInfoDIc.Add(clipName, new AudioClipInfo(clip));
				return clip;
            }
            else
            {
                return m_audioClipInfoDIc[clipName].m_clip;
            }            
        }
		return null;
	}

	/// <summary>
	/// Three cases. If the source already holds this clip, its level, volume and pitch change in
	/// place, and it only restarts when the fade is zero or the source is idle, so a fading request
	/// does not restart a running clip. A new clip with a positive fade is handed to DoPlaySound. A
	/// new clip with no fade is swapped in and played. At a zero scale the clip and level are still
	/// stored without playing, so a later ResumeSound, for example from BgmVolume, can start it.
	/// </summary>
	void PlaySoundDeferred(AudioType sourceType, string clipName, float volume = 1f, float fadeDuration = 0.25f, float pitch = 1f, bool forceWaitStop = false)
	{
		if (!m_audioSourceInfoDIc.ContainsKey (sourceType))
			return;

		var clip = GetClipInfo(clipName);
		if (clip)
		{
            var sourceInfo = m_audioSourceInfoDIc[sourceType];
			if (sourceInfo.m_source == null) return;
			if (sourceInfo.m_source.clip == clip)
			{
				sourceInfo.m_volume = volume;
				float soundvolumeScale = sourceType == AudioType.AS_Bgm ? m_bgmVolumeScale : m_soundVolumeScale;
				sourceInfo.m_source.volume = sourceInfo.m_volume * soundvolumeScale;
				sourceInfo.m_source.pitch = pitch;
                if (soundvolumeScale > 0f)
                {
                    if (Mathf.Approximately(fadeDuration, 0f) || !sourceInfo.m_source.isPlaying)
                        sourceInfo.m_source.Play();
                }				
			}
            else
            {
                if (fadeDuration > 0f)
                {
                    StartCoroutine(DoPlaySound(sourceType, clip, volume, fadeDuration, pitch, forceWaitStop));
                }
                else
                {
                    sourceInfo.m_volume = volume;
                    float soundvolumeScale = sourceType == AudioType.AS_Bgm ? m_bgmVolumeScale : m_soundVolumeScale;
                    sourceInfo.m_source.clip = clip;
                    sourceInfo.m_source.volume = sourceInfo.m_volume * soundvolumeScale;
                    sourceInfo.m_source.pitch = pitch;
                    if (soundvolumeScale > 0f)
                    {
                        sourceInfo.m_source.Play();
                    }
                }
            }
		}
	}

    /// <summary>
    /// Wraps the caller's source in a new AudioSourceInfo on each call, so its stored level is not
    /// kept between calls.
    /// </summary>
    void PlaySoundDeferred(AudioSource source, string clipName, float volume = 1f, float fadeDuration = 0.25f, float pitch = 1f, bool forceWaitStop = false)
    {
        if (source == null) return;

        var clip = GetClipInfo(clipName);
        if (clip)
        {
            var sourceInfo = new AudioSourceInfo(source);
            if (sourceInfo.m_source == null) return;
            if (sourceInfo.m_source.clip == clip)
            {
                sourceInfo.m_volume = volume;
                sourceInfo.m_source.volume = sourceInfo.m_volume * m_soundVolumeScale;
                sourceInfo.m_source.pitch = pitch;
                if (volume > 0f)
                {
                    if (Mathf.Approximately(fadeDuration, 0f) || !sourceInfo.m_source.isPlaying)
                        sourceInfo.m_source.Play();
                }
            }
            else
            {
                if (fadeDuration > 0f)
                {
                    StartCoroutine(DoPlaySound(source, clip, volume, fadeDuration, pitch, forceWaitStop));
                }
                else
                {
                    sourceInfo.m_volume = volume;
                    sourceInfo.m_source.clip = clip;
                    // This path scales by the sound scale, like the same-clip path above.
                    sourceInfo.m_source.volume = sourceInfo.m_volume * m_soundVolumeScale;
                    sourceInfo.m_source.pitch = pitch;
                    if (m_soundVolumeScale > 0f)
                    {
                        sourceInfo.m_source.Play();
                    }
                }
            }
        }
    }

	/// <summary>
	/// If this clip is already playing, nothing changes. If another clip is playing, DoStopSound
	/// first fades it out over fadeDuration. If the source is idle and forceWaitStop is set, it
	/// waits fadeDuration seconds of scaled time. The fades themselves use unscaled time, so
	/// Time.timeScale 0 does not stall them.
	/// </summary>
	IEnumerator DoPlaySound(AudioType sourceType, AudioClip clip, float volume, float fadeDuration, float pitch = 1f, bool forceWaitStop = false)
    {
		var sourceInfo = m_audioSourceInfoDIc[sourceType];
		if (sourceInfo.m_source.isPlaying)
        {
			if (sourceInfo.m_source.clip == clip)
				yield break;
			yield return StartCoroutine(DoStopSound(sourceInfo, fadeDuration));
		}
		else if (forceWaitStop)
        {
			yield return new WaitForSeconds(fadeDuration);
		}
		
		// The source can be destroyed during the wait, and Unity's null comparison reports a
		// destroyed component as null.
		if (sourceInfo.m_source == null)
			yield break;

		sourceInfo.m_volume = volume;
		sourceInfo.m_source.pitch = pitch;
		sourceInfo.m_source.clip = clip;
		float soundvolumeScale = sourceType == AudioType.AS_Bgm ? m_bgmVolumeScale : m_soundVolumeScale;
		// With a zero scale the clip is assigned but not played, and the closing line sets the
		// volume to 0.
		if (soundvolumeScale > 0f)
        {
            sourceInfo.m_source.Play();

			float startTime = Time.unscaledTime;
			float durationTime;
            while((durationTime = Time.unscaledTime - startTime) < fadeDuration)
            {
				if (sourceInfo.m_source == null)
					yield break;			
				// Linear fade-in. Example: fadeDuration 0.5, level 1, scale 0.8 give a volume of
				// 0.4 after 0.25 s.
				float volumeScale = Mathf.Lerp(0f, 1f, durationTime / fadeDuration);
                sourceInfo.m_source.volume = sourceInfo.m_volume * soundvolumeScale * volumeScale;
				yield return null;
			}
		}		

		if (sourceInfo.m_source == null)
			yield break;

		// Sets the exact target after the loop, because the lerp in the last frame stops short of
		// 1.
		sourceInfo.m_source.volume = sourceInfo.m_volume * soundvolumeScale;
    }

    /// <summary>
    /// Same sequence for a caller's source, except that it plays whatever the scale is and fades
    /// toward level × sound scale.
    /// </summary>
    IEnumerator DoPlaySound(AudioSource source, AudioClip clip, float volume, float fadeDuration, float pitch = 1f, bool forceWaitStop = false)
    {
        var sourceInfo = new AudioSourceInfo(source);
        if (sourceInfo.m_source.isPlaying)
        {
            if (sourceInfo.m_source.clip == clip)
                yield break;
            yield return StartCoroutine(DoStopSound(sourceInfo, fadeDuration));
        }
        else if (forceWaitStop)
        {
            yield return new WaitForSeconds(fadeDuration);
        }

        if (sourceInfo.m_source == null)
            yield break;

        sourceInfo.m_volume = volume;
        sourceInfo.m_source.pitch = pitch;
        sourceInfo.m_source.clip = clip;
        sourceInfo.m_source.Play();

        float startTime = Time.unscaledTime;
        float durationTime;
        while ((durationTime = Time.unscaledTime - startTime) < fadeDuration)
        {
            if (sourceInfo.m_source == null)
                yield break;
            float volumeScale = Mathf.Lerp(0f, 1f, durationTime / fadeDuration);
            sourceInfo.m_source.volume = sourceInfo.m_volume * m_soundVolumeScale * volumeScale;
            yield return null;
        }

        if (sourceInfo.m_source == null)
            yield break;

        sourceInfo.m_source.volume = sourceInfo.m_volume * m_soundVolumeScale;
    }

    /// <summary>
    /// Ramps the multiplier from 1 down to 0 over fadeDuration unscaled seconds, then stops the
    /// source, leaving the volume at the last faded value. Example: with 0.25 s, the multiplier is
    /// 0.5 at 0.125 s.
    /// </summary>
    IEnumerator DoStopSound(AudioSourceInfo sourceInfo, float fadeDuration)
    {
		float startTime = Time.unscaledTime;
		float durationTime;
        while((durationTime = Time.unscaledTime - startTime) < fadeDuration)
        {
			if (sourceInfo.m_source == null)
				yield break;
			float volumeScale = Mathf.Lerp(1f, 0f, durationTime / fadeDuration);
			sourceInfo.m_source.volume = sourceInfo.m_volume * m_bgmVolumeScale * volumeScale;
			yield return null;
		}

        if (sourceInfo.m_source == null)
            yield break;

        sourceInfo.m_source.Stop();
    }
	#endregion
}
