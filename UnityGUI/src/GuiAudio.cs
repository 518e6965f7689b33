using UnityEngine;

namespace UnityGUI
{
	/// <summary>
	/// Sound element: plays its AudioSource when it is registered and stops it when it is deleted;
	/// it draws nothing.
	/// </summary>
	public class GuiAudio : GuiBase
	{
		public AudioSource Audio;							// 播放的声音

		public GuiAudio(AudioSource audio)
			:base(0, 0, 0, 0, null, null)
		{
			Audio = audio;
		}

		public override void OnInitialization()
		{
			base.OnInitialization();
			Audio.Play();
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			Audio.Stop();
		}
	}
}
