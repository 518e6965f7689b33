/*
 * The store screen sells jewels for money, turns jewels into the m_GemNum currency, and opens
 * boxes that grant random equips. The four recharge buttons open payment for rows 0 to 3 of the
 * recharge table, and RechargePayCallback adds the row's jewels when payment succeeds. The
 * money-buy and open-box buttons go through the sale dialog, whose result reaches
 * GameSaleCallback. A confirmed box opening runs a chain of steps: the box effects play, then
 * OnEventOpenBoxEffectPlayEnd spawns one random equip per slot with a flight trail, then
 * OnEventOpenBoxFlyEnd removes the static copies and refreshes the counts. m_OnOpenBoxFlag blocks
 * a second opening until that chain ends.
 */
using UnityEngine;
using FTLibrary.Command;

/// <summary>
/// 游戏商店
/// </summary>
class UiSceneGameStore : GuiUiSceneBase
{
	/// <summary>
	/// 按键的意义
	/// </summary>
	private enum ButtonId
	{
		/// <summary>
		/// Values 0 to 3 also serve as row indices into m_RechargeBuyTable.m_List, because
		/// OnButtonSelectOk indexes the table with the raw button id.
		/// </summary>
		Id_JewelBuy10,					// 钻石购买10个
		Id_JewelBuy20,					// 钻石购买20个
		Id_JewelBuy50,					// 钻石购买50个
		Id_JewelBuy100,					// 钻石购买100个
		Id_MoneyBuy,					// 金钱购买
		Id_OpenBox,						// 打开宝箱
		Id_IntoCharacter,				// 进入角色
		Id_IntoGame,					// 进入游戏
	}

	/// <summary>
	/// Element i shows row i of the recharge table, so neither this array nor m_ContentJewelCost
	/// may be longer than the table.
	/// </summary>
	public GuiPlaneAnimationText[]		m_ContentJewelGet;		// 钻石获得数
	public GuiPlaneAnimationText[]		m_ContentJewelCost;		// 钻石花费数
	public GuiPlaneAnimationTextRoll	m_ContentJewelNum;		// 货币数
	public GuiPlaneAnimationTextRoll	m_ContentJewelOpenNum;	// 打开宝箱数
	/// <summary>
	/// One slot per entry, and the length sets how many box effects, equips and trails are spawned.
	/// </summary>
	public GameObject[]					m_JewelPos;				// 物品移动位置
	/// <summary>
	/// Indexed in step with m_GamerData.m_EquipNumber, so it needs at least that many entries.
	/// </summary>
	public GuiPlaneAnimationText[]		m_ContentEquipNumber;	// 获得装备的数量
	/// <summary>
	/// Set true when a box opening is confirmed and false only at the end of the flight.
	/// </summary>
	private bool						m_OnOpenBoxFlag;		// 开启宝箱界面标志
	/// <summary>
	/// Static equip copies that stay at each slot during the flight; OnEventOpenBoxFlyEnd destroys
	/// them.
	/// </summary>
	private GameObject[]				m_EquipItem;			// 所生产的装备物品

	// 当UI开始初始化的时候调用
	protected override void OnInitializationUI()
	{
		// Stays true for the life of this scene; OnDestroy sets it back to false.
		MainUiCamera.IsSetInputBackLogic = true;

		// 添加按钮的回调
		GuiExtendButtonGroup curGuiButtonGroup = GetComponent<GuiExtendButtonGroup>();
		if (curGuiButtonGroup != null)
		{
			curGuiButtonGroup.m_OnButtonSelectOk += OnButtonSelectOk;
			// Focus starts on the 50-jewel button, which has value 2.
			curGuiButtonGroup.m_FuncSelected = (int)ButtonId.Id_JewelBuy50;
		}

		// 设置属性
		for ( int i = 0; i < m_ContentJewelGet.Length; ++i )
		{
			m_ContentJewelGet[ i ].Text = IGamerProfile.Config.m_RechargeBuyTable.m_List[ i ].m_JewelNum.ToString() ;
		}
		for ( int i = 0; i < m_ContentJewelCost.Length; ++i )
		{
			m_ContentJewelCost[ i ].Text = IGamerProfile.Config.m_RechargeBuyTable.m_List[ i ].m_Money.ToString();
		}

		m_ContentJewelNum.SetIntegerRollValue(GameCenterEviroment.MainProfile.m_GamerData.m_JewelNum, true);
		m_ContentJewelOpenNum.SetIntegerRollValue(GameCenterEviroment.MainProfile.m_GamerData.m_GemNum, true);
		UpdateEquipShowNumber();
	}	

	#region 基类虚方法回调实现
	public override int UISceneUpdatePriority { get { return (int)UiSceneUICamera.UISceneUpdatePriority.UpdatePriority_LowerImportance; } }

	/// <summary>
	/// 更新装备展示数量
	/// </summary>
	private void UpdateEquipShowNumber()
	{
		int Len = GameCenterEviroment.MainProfile.m_GamerData.m_EquipNumber.Length;
		for (int nIndex = 0; nIndex < Len; ++nIndex)
		{
			m_ContentEquipNumber[nIndex].Text = GameCenterEviroment.MainProfile.m_GamerData.m_EquipNumber[nIndex].ToString();
		}
	}

	/// <summary>
	/// 按键回调
	/// </summary>
	/// <param name="id">按键索引</param>
	private void OnButtonSelectOk(int id)
	{
		// 当前按键索引
		ButtonId CurId = (ButtonId)id;
		switch (CurId)
		{
			// Button 0 reads row 0; the row's m_Id, not its index, goes to payment and is matched
			// later in RechargePayCallback.
			case ButtonId.Id_JewelBuy10: GameCenterEviroment.MainUiCamera.OpenPlayerPayMoney(IGamerProfile.Config.m_RechargeBuyTable.m_List[id].m_Id, RechargePayCallback); break;
			case ButtonId.Id_JewelBuy20: GameCenterEviroment.MainUiCamera.OpenPlayerPayMoney(IGamerProfile.Config.m_RechargeBuyTable.m_List[id].m_Id, RechargePayCallback); break;
			case ButtonId.Id_JewelBuy50: GameCenterEviroment.MainUiCamera.OpenPlayerPayMoney(IGamerProfile.Config.m_RechargeBuyTable.m_List[id].m_Id, RechargePayCallback); break;
			case ButtonId.Id_JewelBuy100: GameCenterEviroment.MainUiCamera.OpenPlayerPayMoney(IGamerProfile.Config.m_RechargeBuyTable.m_List[id].m_Id, RechargePayCallback); break;
			// Both sale dialogs use quantity 0, and their result returns through GameSaleCallback.
			case ButtonId.Id_MoneyBuy:	 MainUiCamera.OpenGameSaleAskDialog(GameBaseDefine.SaleItem.SaleItem_BuyMoney, GameSaleCallback, 0); break;
			case ButtonId.Id_OpenBox:
				// Ignored while an earlier box opening is still animating.
				if (m_OnOpenBoxFlag) { return; }
				MainUiCamera.OpenGameSaleAskDialog(GameBaseDefine.SaleItem.SaleItem_AllAward, GameSaleCallback, 0);
				break;
			case ButtonId.Id_IntoCharacter:
				// The two scene buttons differ only in the handle type given to the
				// character-select scene.
				MainUiCamera.FadeScreen();
				MainUiCamera.CreateAloneScene(UiSceneUICamera.UISceneId.Id_UISelectCharacter,UiSceneSelectCharacter.HandleType.Type_GameStore);
				break;
			case ButtonId.Id_IntoGame:
				MainUiCamera.FadeScreen();
				MainUiCamera.CreateAloneScene(UiSceneUICamera.UISceneId.Id_UISelectCharacter, UiSceneSelectCharacter.HandleType.Type_GameStart);
				break;
		}
	}

	/// <summary>
	/// 场景刷新每元素回调
	/// </summary>
	/// <returns>返回成功或者失败</returns>
	public override bool OnInputUpdate()
	{
		// 按键返回的话，回到游戏开始界面
		if (InputDevice.IsInputBack)
		{
			// The back key leaves the store for the start scene without a fade.
			MainUiCamera.CreateAloneScene(UiSceneUICamera.UISceneId.Id_UIGameStart);
			return false;
		}

		return true;
	}
	#endregion

	/// <summary>
	/// 充值购买回调
	/// </summary>
	/// <param name="nRechargeId">充值id</param>
	/// <param name="bSucceed">是否成功</param>
	public void RechargePayCallback(int nRechargeId, bool bSucceed)
	{
		// Scans for the first row whose m_Id matches, and does nothing if no row matches. Example:
		// if row 2 has m_Id 7 and payment reports 7 with success, row 2's m_JewelNum is added.
		for ( int i = 0;i<IGamerProfile.Config.m_RechargeBuyTable.m_List.Length;++i )
		if (IGamerProfile.Config.m_RechargeBuyTable.m_List[i].m_Id == nRechargeId)
		{
			if (bSucceed)
			{
				// 增加钻石效果
				LoadResource_UIPrefabs("BuyMoneyEffect.prefab");
				
				// Here gems grow by the row's m_JewelNum, and the profile is saved before the roll
				// counter animates to the new value.
				GameCenterEviroment.MainProfile.m_GamerData.m_JewelNum += IGamerProfile.Config.m_RechargeBuyTable.m_List[ i ].m_JewelNum ;
				GameCenterEviroment.MainProfile.SaveGamerProfileToServer();
				m_ContentJewelNum.SetIntegerRollValue(GameCenterEviroment.MainProfile.m_GamerData.m_JewelNum);

				// 播放货币音效
				SoundEffectPlayer.Play("openbox.wav");
			}
			// Returns after the first matching row, whether the payment succeeded or not.
			return  ;
		}
	}

	/// <summary>
	/// 游戏出售对话回调
	/// </summary>
	/// <param name="item">出售物品</param>
	/// <param name="flag">是否确认</param>
	private void GameSaleCallback(GameBaseDefine.SaleItem item, bool flag)
	{
		// 出售对话框可能扣除或充值了钻石, 刷新货币数
		m_ContentJewelNum.SetIntegerRollValue(GameCenterEviroment.MainProfile.m_GamerData.m_JewelNum);

		// Only these two items are handled; any other item gets only the counter refresh above.
		switch (item)
		{
			// 出售钻石
			case GameBaseDefine.SaleItem.SaleItem_BuyMoney:
				if (!flag) { return; }

				// 增加钻石效果
				LoadResource_UIPrefabs("BuyMoneyEffect.prefab");

				// The money purchase raises m_GemNum, shown by m_ContentJewelOpenNum, by the m_M
				// of the quantity-0 sale data. The sale dialog has already deducted the jewel
				// cost.
				GameCenterEviroment.MainProfile.m_GamerData.m_GemNum += IGamerProfile.Config.getSaleData(GameBaseDefine.SaleItem.SaleItem_BuyMoney, 0).m_M;
				GameCenterEviroment.MainProfile.SaveGamerProfileToServer();
				m_ContentJewelOpenNum.SetIntegerRollValue(GameCenterEviroment.MainProfile.m_GamerData.m_GemNum);

				// 播放货币音效
				SoundEffectPlayer.Play("openbox.wav");

				break;

			// 出售所有物品
			case GameBaseDefine.SaleItem.SaleItem_AllAward:
				if (!flag) { return; }

				// 设置为打开物品
				m_OnOpenBoxFlag = true;																			

				// Only the last spawned effect is kept, so its play end alone starts the equip
				// step.
				GameObject CurGameObj = null;
				for (int Index = 0; Index < m_JewelPos.Length; ++Index)
				{
					CurGameObj = LoadResource_UIPrefabs("OpenBoxEffect.prefab");							// 开启宝箱特效
					CurGameObj.transform.localPosition = m_JewelPos[Index].transform.localPosition;
				}

				// 准备播放宝箱打开的事件
				if (CurGameObj != null)
				{
					GuiPlaneAnimationPlayer CurPlaneEffect = CurGameObj.GetComponent<GuiPlaneAnimationPlayer>();
					CurPlaneEffect.m_OnPlayEnd = OnEventOpenBoxEffectPlayEnd;
				}

				// 播放货币音效
				SoundEffectPlayer.Play("openbox.wav");

				break;
		}
	}

	/// <summary>
	/// 打开开启物品特效播放完成事件
	/// </summary>
	private void OnEventOpenBoxEffectPlayEnd()
	{
		// 构造物品
		m_EquipItem = new GameObject[m_JewelPos.Length];

		GameObject CurFlyEquip = null;
		GameObject CurFlyTrail = null;

		// Each slot gets one random equip type. A static copy is placed at the slot and kept in
		// m_EquipItem. A second copy goes under a trail prefab placed at the slot; for example,
		// slot 0 uses equipfly1.prefab.
		for (int i = 0; i < m_JewelPos.Length; ++i)
		{
			// 随机构造物品
			int nRandIndex = FTRandom.Next(IGamerProfile.Config.m_EquipItems.Length);

			CurFlyEquip = LoadResource_UIPrefabs(IGamerProfile.Config.m_EquipItems[nRandIndex].m_PrefabName);
			CurFlyEquip.transform.localPosition = m_JewelPos[i].transform.localPosition;
			CurFlyEquip.transform.localScale = m_JewelPos[i].transform.localScale;
			m_EquipItem[i] = CurFlyEquip;

			CurFlyEquip = LoadResource_UIPrefabs(IGamerProfile.Config.m_EquipItems[nRandIndex].m_PrefabName);
			CurFlyTrail = LoadResource_UIPrefabs(string.Format("equipfly{0}.prefab", i + 1));
			CurFlyEquip.transform.parent = CurFlyTrail.transform;
			CurFlyEquip.transform.localPosition = Vector3.zero;
			CurFlyTrail.transform.localPosition = m_JewelPos[i].transform.localPosition;
			CurFlyTrail.transform.localScale = m_JewelPos[i].transform.localScale;

			// Duplicates add up: if three slots all pick index 4, that equip's count rises by 3.
			GameCenterEviroment.MainProfile.m_GamerData.m_EquipNumber[nRandIndex]++;
		}

		GameCenterEviroment.MainProfile.SaveGamerProfileToServer();

		// Only the last trail's end is hooked, so cleanup waits for that trail.
		GuiPlaneAnimationPlayer curTrailPlayer = CurFlyTrail.GetComponent<GuiPlaneAnimationPlayer>();
		curTrailPlayer.m_OnPlayEnd = OnEventOpenBoxFlyEnd;
	}

	/// <summary>
	/// 打开开启物品飞行特效播放完成事件
	/// </summary>
	private void OnEventOpenBoxFlyEnd()
	{
		// Only the static copies are destroyed here; the trail objects are not tracked by this
		// class.
		for (int Index = 0; Index < m_EquipItem.Length; ++Index)
		{
			GameObject.DestroyObject(m_EquipItem[Index]);																	// 移除所要求的物品
		}

		m_EquipItem = null;																												// 释放所构造的物品
		m_OnOpenBoxFlag = false;																										// 允许再次开启宝箱
		// The counts on screen change only now, after the flight has ended, although the profile
		// was updated earlier.
		UpdateEquipShowNumber();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

		MainUiCamera.IsSetInputBackLogic = false;
    }
}
