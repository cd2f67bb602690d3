/*
 * Plays the configured sound id on the AS_Operation source each time the required Button on this
 * object is clicked, listening only while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SoundTrigger : MonoBehaviour {
    public int _soundType = 9;
	[Range(0.0f, 3.0f)]
	public float m_volume = 1.0f;
	[Range(-3.0f, 3.0f)]
	public float m_pitch = 1.0f;

    void OnEnable()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(Play);
    }

    void OnDisable()
    {
        gameObject.GetComponent<Button>().onClick.RemoveListener(Play);
    }

	public void Play()
    {
		if (AudioManager.Instace == null)
            return;

        // A fade of 0 swaps the clip immediately, cutting off any earlier operation sound.
        AudioManager.Instace.PlaySound(AudioType.AS_Operation, _soundType, m_volume, 0f, m_pitch);
	}

}
