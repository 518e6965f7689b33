/*
 * Shows the shared profile's health. While the camera is not paused, it takes m_HarmBlood off each
 * m_HarmInterval seconds, never going below zero. At zero it pauses the camera and loads the
 * revive prefab under this scene.
 */
using UnityEngine;

/// <summary>
/// 游戏主场景: 显示血量, 每隔一段时间受到伤害, 没血时打开复活场景
/// </summary>
class UiSceneGameMain : GuiUiSceneBase
{
	public GuiPlaneAnimationText	m_ContentBlood;			// 血量
	private float					m_HarmTime;				// 伤害计时

	protected override void OnInitializationUI()
	{
		UpdatePlayerBlood();
	}

	void Update()
	{
		if (MainUiCamera.IsGamePause) { return; }

		m_HarmTime += Time.deltaTime;
		if (m_HarmTime < IGamerProfile.Config.m_GameDef.m_HarmInterval) { return; }
		// The timer restarts at 0, so any time past the interval is dropped.
		ResetHarmTimer();

		IGamerProfile.PlayerData playerData = GameCenterEviroment.MainProfile.m_PlayerData;
		playerData.m_HealthPoint = System.Math.Max(0, playerData.m_HealthPoint - IGamerProfile.Config.m_GameDef.m_HarmBlood);
		UpdatePlayerBlood();

		// 没血了, 暂停游戏, 打开复活场景
		if (playerData.m_HealthPoint == 0)
		{
			MainUiCamera.IsGamePause = true;
			LoadResource_UIPrefabs("UIRevive.prefab");
		}
	}

	// 显示血量
	public void UpdatePlayerBlood()
	{
		m_ContentBlood.Text = GameCenterEviroment.MainProfile.m_PlayerData.m_HealthPoint.ToString();
	}

	// 伤害计时重新开始
	public void ResetHarmTimer()
	{
		m_HarmTime = 0;
	}
}
