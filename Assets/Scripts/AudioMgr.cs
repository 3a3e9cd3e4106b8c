/*
 * Plays background music and one-shot sound effects from clips found by name. Awake fills the two
 * name-to-clip maps from the inspector arrays and subscribes to scene loads. The object survives
 * scene changes, and OnDestroy removes the subscription.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioMgr : SingletonMonoBehaviour<AudioMgr> {

	public AudioClip[] bgClips;
	public AudioClip[] effectClips;

	public AudioSource bgAudio,effectAudio;

	public Dictionary<string, AudioClip> bgMap = new Dictionary<string, AudioClip>();
	public Dictionary<string, AudioClip> effectMap = new Dictionary<string, AudioClip>();

	private BGMtype currType = BGMtype.dummy;
	public bool isEffectActive{get{return effectAudio.enabled;}}
	private void Awake()
	{
		DontDestroyOnLoad(this);
		SceneManager.sceneLoaded += OnSceneLoaded;
		// Two clips with the same name make Dictionary.Add throw.
		for (int i = 0; i < bgClips.Length; ++i)
		{
			AudioClip clip = bgClips [i];
			bgMap.Add (clip.name, clip);
		}
		for (int i = 0; i < effectClips.Length; ++i)
		{
			AudioClip clip = effectClips [i];
			effectMap.Add (clip.name, clip);
		}

	}
	private void OnDestroy()
	{
		SceneManager.sceneLoaded -= OnSceneLoaded;
	}
	// A scene with music of its own is named as its BGMtype (ingame, battle); others keep the music.
	void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		BGMtype type;
		if (System.Enum.TryParse(scene.name, out type))
			ChangeBG(type);
	}
	public bool IsAudioOn()
	{
		return bgAudio.enabled;
	}
	public void ActiveAudio(bool active)
	{
		bgAudio.enabled = active;
		effectAudio.enabled = active;
	}
	/// <summary>
	/// Each source is flipped on its own, so if the two differ they stay different.
	/// </summary>
	public void ActiveAudio()
	{
		bgAudio.enabled = !bgAudio.enabled;
		effectAudio.enabled = !effectAudio.enabled;
	}
	public void OnButtonClicked()
	{
		EffectPlay ("buttonClicked");
	}
	public void OnDie()
	{
		EffectPlay ("die");
	}
	public void OnDamaged()
	{
		EffectPlay ("damage");
	}
	/// <summary>
	/// Does nothing while the effect source is disabled; an unknown clip name throws
	/// KeyNotFoundException.
	/// </summary>
	public void EffectPlay(string clip)
	{
		if (!effectAudio.enabled)
			return;
		effectAudio.PlayOneShot(effectMap[clip]);
	}
	public void EffectStop()
	{
		if (!effectAudio.enabled)
			return;
		effectAudio.Stop();
	}
	public AudioClip GetClip(string clip)
	{
		return effectMap[clip];
	}
	/// <summary>
	/// The clip is looked up by the enum's name and restarts from the beginning even when it is
	/// already playing.
	/// </summary>
	public void ChangeBG(BGMtype type)
	{
		bgAudio.clip = bgMap[type.ToString()];
		bgAudio.loop = true;
		bgAudio.Play ();

	}
	public void SetBGVolume(float f)
	{
		bgAudio.volume = f;
	}
	public void SetEffVolume(float f)
	{
		effectAudio.volume = f;
	}
}
