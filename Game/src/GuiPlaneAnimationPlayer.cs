/*
 * Adds up frame time from the first Update and, once m_PlayTime seconds have passed, calls
 * m_OnPlayEnd a single time and then does nothing more.
 */
using UnityEngine;

/// <summary>
/// 平面动画播放器: 播放 m_PlayTime 秒后通知一次播放结束
/// </summary>
class GuiPlaneAnimationPlayer : MonoBehaviour
{
	public delegate void PlayEndCallback();

	public float				m_PlayTime = 1f;		// 动画长度(秒)
	public PlayEndCallback		m_OnPlayEnd;			// 播放结束回调
	private float				m_PlayedTime;			// 已播放时间
	private bool				m_IsPlayEnd;			// 已播放完

	void Update()
	{
		if (m_IsPlayEnd) { return; }

		m_PlayedTime += Time.deltaTime;
		if (m_PlayedTime < m_PlayTime) { return; }

		m_IsPlayEnd = true;
		if (m_OnPlayEnd != null) { m_OnPlayEnd(); }
	}
}
