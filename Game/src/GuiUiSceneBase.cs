using UnityEngine;

/// <summary>
/// UI场景基类
/// </summary>
class GuiUiSceneBase : MonoBehaviour
{
	/// <summary>
	/// 按键刷新优先级, UiSceneUICamera.UISceneUpdatePriority 中靠前的先得到按键
	/// </summary>
	public virtual int UISceneUpdatePriority { get { return (int)UiSceneUICamera.UISceneUpdatePriority.UpdatePriority_LowerImportance; } }

	// UI摄像机
	public UiSceneUICamera MainUiCamera { get { return GameCenterEviroment.MainUiCamera; } }

	// Unity calls Start once before the first Update, after the transfer parameters are set.
	void Start()
	{
		OnInitializationUI();
	}

	// 当UI开始初始化的时候调用
	protected virtual void OnInitializationUI()
	{
	}

	// 当UI传递参数的时候
	public virtual void SetTransferParameter(params object[] args)
	{
	}

	// 按键刷新, 返回true让下层的场景继续得到按键
	public virtual bool OnInputUpdate()
	{
		return true;
	}

	protected virtual void OnDestroy()
	{
	}

	// 载入UI预制件, 放在此场景之下
	public GameObject LoadResource_UIPrefabs(string name)
	{
		return UiSceneUICamera.LoadPrefab(name, transform);
	}
}
