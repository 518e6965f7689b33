// Stand-in for the game's server (not the real one): it keeps the gamer profile in a local file,
// GamerProfile.xml, in the folder that the environment variable GAME_SERVER_DIR names (the
// working folder when it is unset), so a crafted profile can be given to a run and a saved one
// read back.
using System;
using System.IO;

static class GameServer
{
	static string ProfilePath
	{
		get { return Path.Combine(Environment.GetEnvironmentVariable("GAME_SERVER_DIR") ?? ".", "GamerProfile.xml"); }
	}

	// The profile last saved, or null when there is none.
	public static string LoadProfile()
	{
		return File.Exists(ProfilePath) ? File.ReadAllText(ProfilePath) : null;
	}

	public static void SaveProfile(string profile)
	{
		File.WriteAllText(ProfilePath, profile);
	}
}
