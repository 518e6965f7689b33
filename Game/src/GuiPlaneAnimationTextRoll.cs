/*
 * Rolls a displayed integer toward a target, one step per frame, writing each value to Text;
 * SetIntegerRollValue sets the target or jumps straight to it.
 */
using System;

/// <summary>
/// 滚动数字: 显示的数字逐帧滚到设定的值
/// </summary>
class GuiPlaneAnimationTextRoll : GuiPlaneAnimationText
{
	private int		m_RollValue;			// 当前显示的数
	private int		m_TargetValue;			// 要滚到的数

	// isDirect 为真时立即显示
	public void SetIntegerRollValue(int value, bool isDirect = false)
	{
		m_TargetValue = value;
		if (isDirect)
		{
			m_RollValue = value;
			Text = value.ToString();
		}
	}

	void Update()
	{
		if (m_RollValue == m_TargetValue) { return; }

		// 每帧滚过剩余差值的四分之一, 至少一
		int nStep = (m_TargetValue - m_RollValue) / 4;
		// Integer division truncates, so near the end the step is 0 and Sign gives ±1 instead.
		// Rolling from 0 to 10 shows 2, 4, 5, 6, 7, 8, 9, 10.
		m_RollValue += nStep != 0 ? nStep : Math.Sign(m_TargetValue - m_RollValue);
		Text = m_RollValue.ToString();
	}
}
