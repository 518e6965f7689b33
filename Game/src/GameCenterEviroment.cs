/*
 * Builds the game when its object awakes: it loads the config first, because building a new player
 * profile needs it, then the profile, then a UI camera under this object that opens StartSceneId.
 */
using UnityEngine;

/// <summary>
/// 游戏启动: 载入配置和玩家档案, 创建UI摄像机并打开启动场景
/// </summary>
class GameCenterEviroment : MonoBehaviour
{
	public static IGamerProfile		MainProfile;		// 玩家档案
	public static UiSceneUICamera	MainUiCamera;		// UI摄像机

	// 启动场景, 在创建之前设置
	public static UiSceneUICamera.UISceneId StartSceneId = UiSceneUICamera.UISceneId.Id_UIGameStart;

	void Awake()
	{
		IGamerProfile.Config = GameBaseDefine.LoadConfig();
		MainProfile = IGamerProfile.LoadGamerProfileFromServer();
		MainUiCamera = new GameObject("UiSceneUICamera").AddComponent<UiSceneUICamera>();
		MainUiCamera.transform.parent = transform;
		MainUiCamera.CreateAloneScene(StartSceneId);
	}
}
