/*
 * Holds the player's data and moves it to and from the game server as XML text. The static Config
 * must be set before a new profile is built. It also chooses which recharge row to offer when
 * jewels run short, and lowers that choice after a failed payment.
 */
using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// 玩家档案, 保存在游戏服务器上
/// </summary>
public class IGamerProfile
{
	public static GameBaseDefine	Config;				// 游戏配置

	public class GamerData
	{
		public int			m_JewelNum;			// 钻石数
		public int			m_GemNum;			// 宝石数
		public int[]		m_EquipNumber;		// 每种装备的数量
		public int			m_DefBuyItemId;		// 默认充值行
	}

	public class PlayerData
	{
		public int			m_HealthPoint;		// 血量
	}

	public GamerData	m_GamerData = new GamerData();
	public PlayerData	m_PlayerData = new PlayerData();

	// 从服务器载入档案, 没有的话新建一个
	public static IGamerProfile LoadGamerProfileFromServer()
	{
		string profileText = GameServer.LoadProfile();
		if (profileText != null)
		{
			return (IGamerProfile)new XmlSerializer(typeof(IGamerProfile)).Deserialize(new StringReader(profileText));
		}
		IGamerProfile profile = new IGamerProfile();
		// The array is sized by the config's equipment list; a profile read from the server keeps
		// the array it was saved with.
		profile.m_GamerData.m_EquipNumber = new int[Config.m_EquipItems.Length];
		profile.m_PlayerData.m_HealthPoint = Config.m_GameDef.m_ReviveBlood;
		return profile;
	}

	public void SaveGamerProfileToServer()
	{
		StringWriter writer = new StringWriter();
		new XmlSerializer(typeof(IGamerProfile)).Serialize(writer, this);
		GameServer.SaveProfile(writer.ToString());
	}

	// 要推荐的充值行: 从默认行起第一个够补足所缺钻石的, 都不够的话最后一行
	public int CheckDefBuyItemId(GameBaseDefine.SaleData saleData)
	{
		GameBaseDefine.RechargeData[] list = Config.m_RechargeBuyTable.m_List;
		int nLessJewel = saleData.m_Jewel - m_GamerData.m_JewelNum;
		// Take 3 jewels, a cost of 10, default row 0, and rows giving 5, 10 and 30 jewels. Then 7
		// are missing, and row 1 is the first that covers them.
		for (int i = m_GamerData.m_DefBuyItemId; i < list.Length; ++i)
		{
			if (list[i].m_JewelNum >= nLessJewel) { return i; }
		}
		return list.Length - 1;
	}

	// 支付失败后默认行降低一行
	public void AjustDefBuyItemId(int nRechargeId)
	{
		m_GamerData.m_DefBuyItemId = Math.Max(0, nRechargeId - 1);
	}
}
