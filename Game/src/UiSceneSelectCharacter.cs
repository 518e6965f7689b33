/// <summary>
/// 选择角色场景
/// </summary>
class UiSceneSelectCharacter : GuiUiSceneBase
{
	/// <summary>
	/// 从哪里进入
	/// </summary>
	public enum HandleType
	{
		Type_GameStart,					// 进入游戏
		Type_GameStore,					// 商店
	}

	public HandleType	m_HandleType;

	public override void SetTransferParameter(params object[] args)
	{
		m_HandleType = (HandleType)args[0];
	}
}
