/*
 * Keeps a selected index from 0 to m_ButtonNumber - 1 that left and right move one step without
 * wrapping, and reports it on ok through an overridable method that calls m_OnButtonSelectOk when
 * that is set.
 */
using UnityEngine;

/// <summary>
/// 按钮组: 左右键在按钮间移动选择, 确认键报告选中的按钮
/// </summary>
class GuiExtendButtonGroup : MonoBehaviour
{
	public delegate void ButtonSelectOkCallback(int id);

	public ButtonSelectOkCallback	m_OnButtonSelectOk;		// 确认回调
	public int						m_FuncSelected;			// 选中的按钮
	public int						m_ButtonNumber;			// 按钮数量

	// 有焦点时UI摄像机每帧调用
	public void OnInputUpdate()
	{
		if (InputDevice.IsInputLeft && m_FuncSelected > 0)
		{
			m_FuncSelected--;
		}
		else if (InputDevice.IsInputRight && m_FuncSelected < m_ButtonNumber - 1)
		{
			m_FuncSelected++;
		}
		else if (InputDevice.IsInputOk)
		{
			OnButtonSelectOk(m_FuncSelected);
		}
	}

	protected virtual void OnButtonSelectOk(int id)
	{
		if (m_OnButtonSelectOk != null) { m_OnButtonSelectOk(id); }
	}
}
