using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each game test starts with an empty server folder and billing that answers unpaid; helpers start
/// the game as the host does, press keys and find what lives under the camera.
/// </summary>
public abstract class GameFrames : Frames
{
	protected GameFrames()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_DIR", Directory.CreateTempSubdirectory().FullName);
		PayService.AnswerPaidForTest(false);
	}

	internal static IGamerProfile.GamerData Gamer { get { return GameCenterEviroment.MainProfile.m_GamerData; } }
	internal static UiSceneUICamera Camera { get { return GameCenterEviroment.MainUiCamera; } }

	// Starts on a scene with a profile holding these jewels, and runs the first frame.
	internal static void StartGame(UiSceneUICamera.UISceneId id, int jewels)
	{
		GameCenterEviroment.StartSceneId = id;
		new GameObject("GameCenterEviroment").AddComponent<GameCenterEviroment>();
		Gamer.m_JewelNum = jewels;
		Run();
	}

	internal static void Key(KeyCode key, int times = 1)
	{
		for (int i = 0; i < times; i++)
		{
			Input.PressKey(key);
			Run();
		}
	}

	internal static IGamerProfile.GamerData Saved()
	{
		return IGamerProfile.LoadGamerProfileFromServer().m_GamerData;
	}

	internal static List<T> FindAll<T>() where T : Component
	{
		List<T> list = new List<T>();
		Collect(Camera.transform, list);
		return list;
	}

	internal static T Find<T>() where T : Component
	{
		return FindAll<T>().FirstOrDefault();
	}

	static void Collect<T>(Transform node, List<T> list) where T : Component
	{
		for (int i = 0; i < node.childCount; i++)
		{
			T component = node.GetChild(i).GetComponent<T>();
			if (component != null) { list.Add(component); }
			Collect(node.GetChild(i), list);
		}
	}
}
