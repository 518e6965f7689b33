/*
 * Opens the jewel sale dialog over a started game and checks what ok, cancel, back and a top-up
 * through billing do to the jewels, the saved profile and the answer the dialog gives its caller.
 * m_Answers logs each callback as the item and the flag, so a test can check that each way of
 * closing answers exactly once. Further tests cover which scene takes the arrow and back keys, the
 * default top-up row and loading a saved profile.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GameBaseDefine.SaleItem;
using static UiSceneUICamera.UISceneId;

public class GameSaleTests : GameFrames
{
	List<string> m_Answers = new List<string>();

	UiSceneGameSale OpenSale(GameBaseDefine.SaleItem item)
	{
		Camera.OpenGameSaleAskDialog(item, (saleItem, flag) => m_Answers.Add(saleItem + " " + flag), 0);
		Run();
		return Find<UiSceneGameSale>();
	}

	[Fact]
	public void OkWithEnoughJewelsDeductsSavesAnswersTrueAndCloses()
	{
		StartGame(Id_UIGameStart, 50);
		UiSceneGameSale sale = OpenSale(SaleItem_BuyMoney);
		Assert.Equal(("1000", "10", "50"), (sale.m_ContentCostM.Text, sale.m_ContentJewelCost.Text, sale.m_ContentJewelGet.Text));
		Assert.False(sale.m_GemLessEffect.activeSelf);
		Key(KeyCode.Return);
		// The buy-money sale costs 10 jewels: 50 minus 10 leaves 40, in memory and in the saved
		// profile.
		Assert.Equal((40, 40), (Gamer.m_JewelNum, Saved().m_JewelNum));
		Assert.Equal(new[] { "SaleItem_BuyMoney True" }, m_Answers);
		Assert.Null(Find<UiSceneGameSale>());
	}

	[Fact]
	public void TooFewJewelsOfferATopUpAndAnUnpaidOneMovesTheDefaultRowAndAnswersFalse()
	{
		StartGame(Id_UIGameStart, 5);
		UiSceneGameSale sale = OpenSale(SaleItem_AllAward);
		// With only 5 jewels the first ok shows the top-up panel instead of buying, and nothing is
		// answered yet.
		Key(KeyCode.Return);
		Assert.True(sale.m_GemLessEffect.activeSelf);
		Assert.Equal(("50", "30"), (sale.m_GemLessTextPart1.Text, sale.m_GemLessTextPart2.Text));
		Assert.Empty(m_Answers);
		// The second ok asks billing, which answers unpaid here, so the jewels stay at 5 and the
		// dialog closes answering False.
		Key(KeyCode.Return);
		Assert.Equal((1, 5), (Gamer.m_DefBuyItemId, Gamer.m_JewelNum));
		Assert.Equal(new[] { "SaleItem_AllAward False" }, m_Answers);
		Assert.Null(Find<UiSceneGameSale>());
	}

	[Fact]
	public void APaidTopUpAddsTheRowsJewelsAndCompletesThePurchase()
	{
		PayService.AnswerPaidForTest(true);
		StartGame(Id_UIGameStart, 5);
		OpenSale(SaleItem_AllAward);
		Key(KeyCode.Return, 2);
		// The top-up adds 50 and the sale then takes 30, leaving 25.
		Assert.Equal(5 + 50 - 30, Gamer.m_JewelNum);
		Assert.Equal(new[] { "SaleItem_AllAward True" }, m_Answers);
		Assert.Null(Find<UiSceneGameSale>());
	}

	[Fact]
	public void CancelAndBackAnswerFalseOnceAndClose()
	{
		StartGame(Id_UIGameStart, 50);
		OpenSale(SaleItem_Revive);
		Key(KeyCode.RightArrow);
		Key(KeyCode.Return);
		Assert.Null(Find<UiSceneGameSale>());
		OpenSale(SaleItem_Revive);
		Key(KeyCode.Escape);
		Run();
		Assert.Equal(new[] { "SaleItem_Revive False", "SaleItem_Revive False" }, m_Answers);
		Assert.Null(Find<UiSceneGameSale>());
		Assert.Equal(50, Gamer.m_JewelNum);
		// The sale dialog takes the back key, so the game does not quit.
		Assert.False(Application.HasQuit);
	}

	[Fact]
	public void OnlyTheFocusSceneTakesArrowsAndTheFirstSceneToTakeBackStopsIt()
	{
		StartGame(Id_UIGameStore, 0);
		GuiExtendButtonGroup storeButtons = Find<UiSceneGameStore>().GetComponent<GuiExtendButtonGroup>();
		UiSceneGameSale sale = OpenSale(SaleItem_BuyMoney);
		// Only the dialog moves, from 0 to 1; the store behind it stays at 2.
		Key(KeyCode.RightArrow);
		Assert.Equal((1, 2), (sale.GetComponent<GuiExtendDialog>().m_FuncSelected, storeButtons.m_FuncSelected));
		Key(KeyCode.Escape);
		// Back closed the dialog, so the store now takes the arrow, from 2 to 3.
		Key(KeyCode.RightArrow);
		Assert.NotNull(Find<UiSceneGameStore>());
		Assert.Equal(3, storeButtons.m_FuncSelected);
	}

	[Fact]
	public void BackQuitsOnlyWhenNoSceneTookItAndTheSceneLogicIsNotSet()
	{
		StartGame(Id_UIGameMain, 0);
		Camera.IsSetInputBackLogic = true;
		Key(KeyCode.Escape);
		Assert.False(Application.HasQuit);
		Camera.IsSetInputBackLogic = false;
		Key(KeyCode.Escape);
		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void DefaultBuyRowIsTheFirstFromTheDefaultThatCoversTheShortfallElseTheLast()
	{
		StartGame(Id_UIGameStart, 0);
		IGamerProfile profile = GameCenterEviroment.MainProfile;
		GameBaseDefine.SaleData sale = new GameBaseDefine.SaleData { m_Jewel = 15 };
		// The store lists rows of 10, 20, 50 and 100 jewels; with none held, a 15-jewel sale
		// passes row 0 and stops at row 1.
		Assert.Equal(1, profile.CheckDefBuyItemId(sale));
		profile.AjustDefBuyItemId(3);
		Assert.Equal(2, profile.CheckDefBuyItemId(sale));
		sale.m_Jewel = 500;
		// No row covers 500, so the last row, 3, is given.
		Assert.Equal(3, profile.CheckDefBuyItemId(sale));
		profile.AjustDefBuyItemId(0);
		Assert.Equal(0, Gamer.m_DefBuyItemId);
	}

	[Fact]
	public void ANewProfileStartsAtReviveBloodAndASavedOneIsLoadedByTheNextStart()
	{
		StartGame(Id_UIGameStart, 77);
		Assert.Equal((100, 3), (GameCenterEviroment.MainProfile.m_PlayerData.m_HealthPoint, Gamer.m_EquipNumber.Length));
		GameCenterEviroment.MainProfile.SaveGamerProfileToServer();
		// Reset clears the world but keeps the server folder, and Awake runs inside AddComponent,
		// so the saved profile is there without running a frame.
		Engine.Reset();
		new GameObject("GameCenterEviroment").AddComponent<GameCenterEviroment>();
		Assert.Equal(77, Gamer.m_JewelNum);
	}
}
