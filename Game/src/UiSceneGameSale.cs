/*
 * A confirmation dialog that charges jewels for one sale item and reports the result through a
 * delegate. The opener passes the item, the callback and a quantity through SetTransferParameter;
 * OnInitializationUI then looks up the cost and fills in the texts. A Cancel press or the back key
 * reports false and destroys the dialog. With enough jewels, Ok deducts them, saves the profile,
 * reports true and closes the dialog. Otherwise the first Ok shows a recharge offer, the second
 * opens payment, and RechargePayCallback either retries the Ok path or cancels.
 */
using UnityEngine;

/// <summary>
/// 游戏出售场景
/// </summary>
class UiSceneGameSale : GuiUiSceneBase
{
	/// <summary>
	/// Optional: OnInitializationUI skips it when unassigned, as it does m_ContentJewelCost; the
	/// other texts and the effect must be assigned.
	/// </summary>
	public GuiPlaneAnimationText	m_ContentCostM;			// 需消耗货币数
	/// <summary>
	/// Shows the player's current jewel balance, not a sale figure.
	/// </summary>
	public GuiPlaneAnimationText	m_ContentJewelGet;		// 当前钻石数
	public GuiPlaneAnimationText	m_ContentJewelCost;		// 需消耗钻石数
	/// <summary>
	/// Its active state marks the step of the short-of-jewels path: inactive means the offer has
	/// not been shown yet, and active means the next Ok opens payment.
	/// </summary>
	public GameObject				m_GemLessEffect;		// 钻石不足特效
	public GuiPlaneAnimationText	m_GemLessTextPart1;		// 钻石不足特效部分文字1
	public GuiPlaneAnimationText	m_GemLessTextPart2;		// 钻石不足特效部分文字2

	/// <summary>
	/// Quantity passed to getSaleData, taken from args[2].
	/// </summary>
	private int						m_SaleNumber;			// 数量
	private GameSaleCallback		m_GameSaleCallback;		// 游戏出售反馈
	private GameBaseDefine.SaleData m_CurSaleData;			// 当前出售数据
	/// <summary>
	/// Used as an index into m_RechargeBuyTable.m_List, passed as the id to OpenPlayerPayMoney, and
	/// matched against the id that RechargePayCallback receives.
	/// </summary>
	private int 					m_RechargeBuyId;		// 充值购买id值
	private GameBaseDefine.SaleItem m_SaleItem;				// 出售物品属性
	public GameBaseDefine.SaleItem	SaleItem { get { return m_SaleItem; } set { m_SaleItem = value; } }

	#region 基类虚方法回调实现
	public override int UISceneUpdatePriority { get { return (int)UiSceneUICamera.UISceneUpdatePriority.UpdatePriority_GlobalTip; } }

	// 当UI开始初始化的时候调用
	protected override void OnInitializationUI()
	{
		// 得到此类型物品的相关数据
		m_CurSaleData = IGamerProfile.Config.getSaleData(SaleItem, m_SaleNumber);

		// 设置初始化UI属性
		if (m_ContentCostM != null) { m_ContentCostM.Text = m_CurSaleData.m_M.ToString(); }
		if (m_ContentJewelCost != null) { m_ContentJewelCost.Text = m_CurSaleData.m_Jewel.ToString(); }
		// Read once here; this text is not updated again while the dialog is open.
		m_ContentJewelGet.Text = GameCenterEviroment.MainProfile.m_GamerData.m_JewelNum.ToString();
		// It must start hidden so that the first Ok with too few jewels shows the offer instead of
		// opening payment.
		m_GemLessEffect.SetActive(false);

		// 添加按钮的回调	
		GuiExtendDialog curGuiDialog = GetComponent<GuiExtendDialog>();
		if (curGuiDialog != null)
		{
			// Both the Ok and the Cancel buttons of the dialog arrive in OnDialogReback.
			curGuiDialog.m_OnDialogReback += OnDialogReback;
		}
	}

	// 当UI传递参数的时候
	public override void SetTransferParameter(params object[] args)
	{
		// OnInitializationUI reads SaleItem and m_SaleNumber, so these must be set before it runs.
		SaleItem = ( GameBaseDefine.SaleItem )( int )args[ 0] ;
		m_GameSaleCallback = (GameSaleCallback)args[1];
		m_SaleNumber	   = (int)args[2];
	}

	/// <summary>
	/// 场景对话框返回
	/// </summary>
	/// <param name="id">索引值</param>
	/// <param name="flag">返回值</param>
	void OnDialogReback(int id, GuiExtendDialog.DialogFlag flag)
	{
		switch (flag)
		{
			// 当为取消的时候
			case GuiExtendDialog.DialogFlag.Flag_Cancel:
				if (m_GameSaleCallback != null)
				{
					// The callback is cleared after firing, so a later Ok or back press cannot
					// report a second time.
					m_GameSaleCallback(SaleItem, false);
					m_GameSaleCallback = null;
				}
				GameObject.DestroyObject(this.gameObject);
				break;

			// 当为OK的时候
			case GuiExtendDialog.DialogFlag.Flag_Ok:

				// 扣除物品
				if (m_GameSaleCallback != null)
				{
					// 当钻石足够的话，扣除钻石
					if (GameCenterEviroment.MainProfile.m_GamerData.m_JewelNum >= m_CurSaleData.m_Jewel)
					{
						// Example: with 30 jewels and an m_Jewel of 20, the check passes and 10
						// remain before the save; with 15 jewels the else branch runs instead.
						GameCenterEviroment.MainProfile.m_GamerData.m_JewelNum -= m_CurSaleData.m_Jewel;
						GameCenterEviroment.MainProfile.SaveGamerProfileToServer();
						m_GameSaleCallback(SaleItem, true);
						m_GameSaleCallback = null;
						GameObject.DestroyObject(this.gameObject);
					}
					else
					{
						// 钻石不足
						if (m_GemLessEffect.activeSelf == false)
						{
							// The chosen recharge row stays in m_RechargeBuyId for the second Ok
							// and for RechargePayCallback.
							m_GemLessEffect.SetActive(true);

							// 检查充值ID索引
							m_RechargeBuyId = GameCenterEviroment.MainProfile.CheckDefBuyItemId(m_CurSaleData);
							m_GemLessTextPart1.Text = IGamerProfile.Config.m_RechargeBuyTable.m_List[m_RechargeBuyId].m_JewelNum.ToString();
							m_GemLessTextPart2.Text = IGamerProfile.Config.m_RechargeBuyTable.m_List[m_RechargeBuyId].m_Money.ToString();
						}
						else
						{
							// The payment result comes back through RechargePayCallback, not
							// through this method.
							GameCenterEviroment.MainUiCamera.OpenPlayerPayMoney(m_RechargeBuyId, RechargePayCallback);
						}
					}
				}
				break;
		}
	}

	/// <summary>
	/// 按键确认返回
	/// </summary>
	/// <returns>是否继续执行</returns>
	public override bool OnInputUpdate()
	{
		// The back key behaves exactly like Cancel: the caller hears false and the dialog is
		// destroyed.
		if (InputDevice.IsInputBack)
		{
			OnDialogReback(0, GuiExtendDialog.DialogFlag.Flag_Cancel);
			return false;
		}
		return true;
	}
	#endregion

	/// <summary>
	/// 游戏出售对话回调
	/// </summary>
	/// <param name="item">出售物品</param>
	/// <param name="flag">是否确认</param>
	public delegate void GameSaleCallback(GameBaseDefine.SaleItem item, bool flag);

	/// <summary>
	/// 充值购买回调
	/// </summary>
	/// <param name="nRechargeId">充值id</param>
	/// <param name="bSucceed">是否成功</param>
	public void RechargePayCallback(int nRechargeId, bool bSucceed)
	{
		// Results for any other recharge id are ignored.
		if (nRechargeId == m_RechargeBuyId)
		{
			if (bSucceed)
			{
				// The balance grows by the row's m_JewelNum, the jewels the offer shows. Re-entering
				// the Ok path then retries the purchase, which either deducts and closes or shows
				// the payment screen again.
				GameCenterEviroment.MainProfile.m_GamerData.m_JewelNum += IGamerProfile.Config.m_RechargeBuyTable.m_List[nRechargeId].m_JewelNum;
				OnDialogReback(0, GuiExtendDialog.DialogFlag.Flag_Ok);
			}
			else
			{
				// After the profile adjusts its default recharge id, the sale is cancelled, so the
				// caller receives false.
				GameCenterEviroment.MainProfile.AjustDefBuyItemId(m_RechargeBuyId);
				OnDialogReback(0, GuiExtendDialog.DialogFlag.Flag_Cancel);
			}
		}
	}
}
