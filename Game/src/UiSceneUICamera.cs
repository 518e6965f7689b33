/*
 * Swaps one standalone scene in and out by id and loads dialogs and effects under itself. Each
 * frame it orders the active scenes beneath it. Left, right and ok go only to the button group of
 * the first scene. Then each scene's OnInputUpdate runs in that order until one returns false, and
 * a back key nobody claims quits the game unless IsSetInputBackLogic is set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// UI摄像机: 打开场景, 每帧按优先级把按键交给场景
/// </summary>
class UiSceneUICamera : MonoBehaviour
{
	/// <summary>
	/// 场景按键优先级, 按此顺序得到按键
	/// </summary>
	public enum UISceneUpdatePriority
	{
		UpdatePriority_GlobalTip,				// 全局提示
		UpdatePriority_IntoRoomSceneOrg,		// 房间内场景
		UpdatePriority_LowerImportance,			// 一般场景
	}

	/// <summary>
	/// 独立场景, 预制件名为去掉 "Id_" 的名字
	/// </summary>
	public enum UISceneId
	{
		Id_UIGameStart,					// 游戏开始
		Id_UISelectCharacter,			// 选择角色
		Id_UIGameStore,					// 游戏商店
		Id_UIGameMain,					// 游戏主场景
	}

	/// <summary>
	/// 充值支付回调
	/// </summary>
	public delegate void PlayerPayMoneyCallback(int nRechargeId, bool bSucceed);

	public bool				IsSetInputBackLogic;	// 返回键由场景处理, 不退出游戏
	public bool				IsGamePause;			// 游戏暂停
	private GameObject		m_AloneScene;			// 当前独立场景

	// 载入预制件, 放在 parent 之下
	public static GameObject LoadPrefab(string name, Transform parent)
	{
		GameObject obj = (GameObject)Instantiate(Resources.Load(name));
		obj.transform.parent = parent;
		return obj;
	}

	// 打开独立场景, 替换原来的
	public void CreateAloneScene(UISceneId id, params object[] args)
	{
		if (m_AloneScene != null) { GameObject.DestroyObject(m_AloneScene); }
		// The prefab name is the id without its three-character "Id_" prefix, so Id_UIGameMain
		// loads UIGameMain.prefab.
		m_AloneScene = LoadPrefab(id.ToString().Substring(3) + ".prefab", transform);
		GuiUiSceneBase scene = m_AloneScene.GetComponent<GuiUiSceneBase>();
		if (scene != null) { scene.SetTransferParameter(args); }
	}

	// 打开出售询问对话框
	public void OpenGameSaleAskDialog(GameBaseDefine.SaleItem item, UiSceneGameSale.GameSaleCallback callback, int number)
	{
		LoadPrefab("UIGameSale.prefab", transform).GetComponent<UiSceneGameSale>().SetTransferParameter((int)item, callback, number);
	}

	// 支付充值表中此行的价钱
	public void OpenPlayerPayMoney(int nRechargeId, PlayerPayMoneyCallback callback)
	{
		// Payment runs synchronously, so the callback has the result before this returns; an id
		// outside the recharge list throws.
		callback(nRechargeId, PayService.Pay(IGamerProfile.Config.m_RechargeBuyTable.m_List[nRechargeId].m_Money));
	}

	// 屏幕渐变特效, 播放完移除
	public void FadeScreen()
	{
		GameObject effect = LoadPrefab("FadeScreenEffect.prefab", transform);
		effect.GetComponent<GuiPlaneAnimationPlayer>().m_OnPlayEnd = delegate { GameObject.DestroyObject(effect); };
	}

	// 重新开始游戏
	public void ButtonMessage_Restart()
	{
		IsGamePause = false;
		CreateAloneScene(UISceneId.Id_UIGameMain);
	}

	void Update()
	{
		// 新的场景在前, 再按优先级排列
		List<GuiUiSceneBase> sceneList = new List<GuiUiSceneBase>();
		FindScene(transform, sceneList);
		// FindScene lists parents before children and earlier siblings first, so reversing puts
		// the latest-added scene first. OrderBy is a stable sort, so that order holds within a
		// priority: with equal priorities, a dialog loaded last under the camera is asked before
		// the standalone scene.
		sceneList.Reverse();
		sceneList = sceneList.OrderBy(scene => scene.UISceneUpdatePriority).ToList();

		// 只有最前的场景的按钮得到左右和确认键
		if (sceneList.Count > 0)
		{
			GuiExtendButtonGroup curGuiButtonGroup = sceneList[0].GetComponent<GuiExtendButtonGroup>();
			if (curGuiButtonGroup != null) { curGuiButtonGroup.OnInputUpdate(); }
		}

		foreach (GuiUiSceneBase scene in sceneList)
		{
			// A false return also skips the back-key quit check below.
			if (!scene.OnInputUpdate()) { return; }
		}

		// 没有场景处理的返回键退出游戏
		if (InputDevice.IsInputBack && !IsSetInputBackLogic) { Application.Quit(); }
	}

	static void FindScene(Transform parent, List<GuiUiSceneBase> sceneList)
	{
		for (int i = 0; i < parent.childCount; ++i)
		{
			Transform child = parent.GetChild(i);
			// The recursion is not entered here, so an inactive object and everything under it are
			// skipped.
			if (!child.gameObject.activeSelf) { continue; }
			GuiUiSceneBase scene = child.GetComponent<GuiUiSceneBase>();
			if (scene != null) { sceneList.Add(scene); }
			FindScene(child, sceneList);
		}
	}
}
