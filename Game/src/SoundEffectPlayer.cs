/*
 * Plays a named clip once through one shared AudioSource, which is created on its own object on
 * the first call.
 */
using UnityEngine;

/// <summary>
/// 音效播放
/// </summary>
class SoundEffectPlayer
{
	private static AudioSource s_AudioSource;

	// 播放一次此名字的音效
	public static void Play(string name)
	{
		if (s_AudioSource == null) { s_AudioSource = new GameObject("SoundEffectPlayer").AddComponent<AudioSource>(); }
		s_AudioSource.PlayOneShot(Resources.Load<AudioClip>(name));
	}
}
