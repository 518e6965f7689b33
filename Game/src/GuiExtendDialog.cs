/// <summary>
/// 对话框: 确认和取消两个按钮的按钮组
/// </summary>
class GuiExtendDialog : GuiExtendButtonGroup
{
	public enum DialogFlag
	{
		Flag_Ok,						// 确认, 按钮0
		Flag_Cancel,					// 取消, 按钮1
	}

	public delegate void DialogRebackCallback(int id, DialogFlag flag);

	public DialogRebackCallback		m_OnDialogReback;		// 对话框返回

	protected override void OnButtonSelectOk(int id)
	{
		if (m_OnDialogReback != null) { m_OnDialogReback(id, (DialogFlag)id); }
	}
}
