using UnityEngine;

/// <summary>
/// 平面动画文字
/// </summary>
class GuiPlaneAnimationText : MonoBehaviour
{
	public string Text { get; set; } = "";
}
