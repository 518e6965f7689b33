/*
 * Holds the game's configuration in public fields and arrays that XmlSerializer fills from
 * GameConfig.xml beside the executable. The other files read its sale, recharge, equipment and
 * rule tables through IGamerProfile.Config. getSaleData finds a sale by item and amount.
 */
using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// 游戏配置, 从数据文件 GameConfig.xml 载入
/// </summary>
public class GameBaseDefine
{
	/// <summary>
	/// 出售物品
	/// </summary>
	public enum SaleItem
	{
		SaleItem_BuyMoney,				// 购买货币
		SaleItem_AllAward,				// 打开宝箱
		SaleItem_Revive,				// 复活
	}

	public class SaleData
	{
		public SaleItem		m_Item;				// 出售物品
		public int			m_Number;			// 数量
		public int			m_M;				// 货币数
		public int			m_Jewel;			// 需消耗钻石数
	}

	public class RechargeData
	{
		public int			m_Id;				// 充值id, 等于行号
		public int			m_JewelNum;			// 得到的钻石数
		public int			m_Money;			// 价钱
	}

	public class RechargeBuyTable
	{
		public RechargeData[]	m_List;
	}

	public class EquipItem
	{
		public string		m_PrefabName;		// 装备预制件
	}

	public class GameDef
	{
		public int			m_ReviveBlood;		// 复活血量
		public float		m_HarmInterval;		// 伤害间隔(秒)
		public int			m_HarmBlood;		// 每次伤害血量
	}

	public SaleData[]			m_SaleList;
	public RechargeBuyTable		m_RechargeBuyTable;
	public EquipItem[]			m_EquipItems;
	public GameDef				m_GameDef;

	// 得到此物品此数量的出售数据
	public SaleData getSaleData(SaleItem item, int number)
	{
		// The scan is linear, so the first row matching both item and number wins and any later
		// duplicates are never returned. No match gives null, and a null m_SaleList throws in the
		// foreach.
		foreach (SaleData data in m_SaleList)
		{
			if (data.m_Item == item && data.m_Number == number) { return data; }
		}
		return null;
	}

	public static GameBaseDefine LoadConfig()
	{
		using (FileStream stream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "GameConfig.xml")))
		{
			return (GameBaseDefine)new XmlSerializer(typeof(GameBaseDefine)).Deserialize(stream);
		}
	}
}
