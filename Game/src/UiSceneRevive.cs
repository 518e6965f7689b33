/*
 * A death prompt offering a restart or a paid revive, both of which set player health to
 * m_ReviveBlood and refresh the health display on the parent UiSceneGameMain. A restart does so at
 * once and calls ButtonMessage_Restart. A revive first asks the sale dialog; only on confirmation
 * does it destroy the prompt, reset the harm timer and clear the pause flag.
 */
using UnityEngine;

/// <summary>
/// 复活场景
/// </summary>
class UiSceneRevive : GuiUiSceneBase
{
	/// <summary>
	/// 按键ID枚举
	/// </summary>
	private enum ButtonId
	{
		Id_Restart,					// 重新开始
		Id_Revive,					// 复活
	}

	#region 基类虚方法回调实现
	public override int UISceneUpdatePriority { get { return (int)UiSceneUICamera.UISceneUpdatePriority.UpdatePriority_IntoRoomSceneOrg; } }

	// 当UI开始初始化的时候调用
	protected override void OnInitializationUI()
	{
		// 添加按钮的回调
		GuiExtendButtonGroup curGuiButtonGroup = GetComponent<GuiExtendButtonGroup>();
		// There is no null check, so the object must carry a GuiExtendButtonGroup.
		curGuiButtonGroup.m_OnButtonSelectOk += OnButtonSelectOk;
		curGuiButtonGroup.m_FuncSelected = (int)ButtonId.Id_Revive;
	}	

	/// <summary>
	/// 按键回调
	/// </summary>
	/// <param name="id">按键索引</param>
	private void OnButtonSelectOk(int id)
	{
		ButtonId curId = (ButtonId)id;
		switch (curId)
		{
			// 当为重新开始的时候
			case ButtonId.Id_Restart:
				// Unity defers Destroy until the end of the frame, so transform.parent is still
				// usable below.
				GameObject.DestroyObject(this.gameObject);
				MainUiCamera.FadeScreen();
				GameCenterEviroment.MainProfile.m_PlayerData.m_HealthPoint = IGamerProfile.Config.m_GameDef.m_ReviveBlood;
				transform.parent.GetComponent<UiSceneGameMain>().UpdatePlayerBlood();
				MainUiCamera.ButtonMessage_Restart();
				break;

			// 当为复活的时候
			case ButtonId.Id_Revive:

				// 打开出售界面
				MainUiCamera.OpenGameSaleAskDialog(GameBaseDefine.SaleItem.SaleItem_Revive, GameSaleCallback, 0);

				break;
		}
	}

	/// <summary>
	/// 游戏出售对话回调
	/// </summary>
	/// <param name="item">出售物品</param>
	/// <param name="flag">是否确认</param>
	private void GameSaleCallback(GameBaseDefine.SaleItem item, bool flag)
	{
		switch (item)
		{
			// 需求复活
			case GameBaseDefine.SaleItem.SaleItem_Revive:

				// A refusal leaves this prompt open, so the player can choose again.
				if (!flag) { return; }

				GameObject.DestroyObject(this.gameObject);
				MainUiCamera.FadeScreen();
				GameCenterEviroment.MainProfile.m_PlayerData.m_HealthPoint = IGamerProfile.Config.m_GameDef.m_ReviveBlood;
				transform.parent.GetComponent<UiSceneGameMain>().UpdatePlayerBlood();
				transform.parent.GetComponent<UiSceneGameMain>().ResetHarmTimer();
				// Unlike a restart, a revive also resets the harm timer and unpauses the game.
				MainUiCamera.IsGamePause = false;
				break;
		}
	}
	#endregion
}
