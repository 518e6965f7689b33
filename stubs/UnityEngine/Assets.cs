// Stand-in for the Unity engine (not Unity's code): assets, audio and the resource loader,
// written from what this project calls.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AudioClip : Object
	{
	}

	// Plays nothing: it writes the clip it plays to the console.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[sound] " + (clip != null ? clip.name : ""));
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("[sound] " + clip.name);
		}
	}

	public static class Resources
	{
		// Stand-in only: builds a named prefab, or null where there is no recipe; the game's
		// prefab stand-in sets it.
		public static Func<string, GameObject> m_PrefabRecipes;

		// A prefab asset; Object.Instantiate builds an instance of it.
		public static Object Load(string path)
		{
			return new Object { name = path };
		}

		public static T Load<T>(string path) where T : Object, new()
		{
			return new T { name = path };
		}

		// A name with no recipe builds a blank placeholder (missing art).
		internal static GameObject Build(string name)
		{
			GameObject obj = m_PrefabRecipes != null ? m_PrefabRecipes(name) : null;
			return obj != null ? obj : new GameObject(name);
		}
	}
}
