/*
 * Maps each game action to one key, true only in the frame that key goes down, so holding a key
 * acts once.
 */
using UnityEngine;

/// <summary>
/// 输入设备按键
/// </summary>
class InputDevice
{
	public static bool IsInputBack	{ get { return Input.GetKeyDown(KeyCode.Escape);		} }		// 返回
	public static bool IsInputOk	{ get { return Input.GetKeyDown(KeyCode.Return);		} }		// 确认
	public static bool IsInputLeft	{ get { return Input.GetKeyDown(KeyCode.LeftArrow);		} }		// 左
	public static bool IsInputRight	{ get { return Input.GetKeyDown(KeyCode.RightArrow);	} }		// 右
}
