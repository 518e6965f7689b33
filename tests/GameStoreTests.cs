/*
 * Opens the store with a jewel count and presses its buttons by arrow keys to check recharge
 * through billing, buying money and opening a box through the sale dialog, the move to character
 * select and the back key. Store counters roll toward new values, so tests run 30 frames before
 * reading them. The last test checks the rolling counter and the timed player on their own.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UiSceneUICamera.UISceneId;

public class GameStoreTests : GameFrames
{
	static UiSceneGameStore OpenStore(int jewels)
	{
		StartGame(Id_UIGameStore, jewels);
		return Find<UiSceneGameStore>();
	}

	// From the button the store selects first (2) to the one asked for, then ok.
	static void Press(int button)
	{
		// Button 0 takes two left presses; button 7 takes five right presses.
		Key(button < 2 ? KeyCode.LeftArrow : KeyCode.RightArrow, System.Math.Abs(button - 2));
		Key(KeyCode.Return);
	}

	static string Texts(GuiPlaneAnimationText[] texts)
	{
		return string.Join(" ", texts.Select(text => text.Text));
	}

	[Fact]
	public void RechargeButtonsPayThroughBillingAndAddTheRowsJewels()
	{
		UiSceneGameStore store = OpenStore(5);
		// Rows give 10, 20, 50 and 100 jewels for 6, 12, 30 and 60; the equipment counts start at
		// zero.
		Assert.Equal(("10 20 50 100", "6 12 30 60", "5", "0 0 0"), (Texts(store.m_ContentJewelGet), Texts(store.m_ContentJewelCost), store.m_ContentJewelNum.Text, Texts(store.m_ContentEquipNumber)));
		// Billing answers unpaid by default, so the first press of button 2 adds nothing.
		Press(2);
		Assert.Equal(5, Gamer.m_JewelNum);
		PayService.AnswerPaidForTest(true);
		// Now paid, the same button adds its row's 50: 5 plus 50 is 55, and that total is saved.
		Key(KeyCode.Return);
		Assert.Equal((55, 55), (Gamer.m_JewelNum, Saved().m_JewelNum));
		Run(30);
		Assert.Equal("55", store.m_ContentJewelNum.Text);
	}

	[Fact]
	public void BuyMoneyThroughTheSaleDialogAddsGemsAndTakesJewels()
	{
		UiSceneGameStore store = OpenStore(50);
		Press(4);
		// Button 4 and then ok give 1000 gems for 10 jewels, as the saved profile shows.
		Key(KeyCode.Return);
		Assert.Equal((1000, 40), (Saved().m_GemNum, Saved().m_JewelNum));
		Run(30);
		Assert.Equal(("1000", "40"), (store.m_ContentJewelOpenNum.Text, store.m_ContentJewelNum.Text));
	}

	[Fact]
	public void OpenBoxSpawnsEffectsThenFliesRandomEquipmentAndCountsIt()
	{
		UiSceneGameStore store = OpenStore(100);
		Press(5);
		Key(KeyCode.Return);
		Assert.Equal(3, FindAll<GuiPlaneAnimationPlayer>().Count(player => player.gameObject.name == "OpenBoxEffect"));
		Key(KeyCode.Return);
		Assert.Null(Find<UiSceneGameSale>());
		// After sixteen frames the three items are counted and saved while their flights are still
		// on screen, and the store's counters still read zero.
		Run(16);
		Assert.Equal((3, 3), (Gamer.m_EquipNumber.Sum(), Saved().m_EquipNumber.Sum()));
		Assert.Equal(3, FindAll<GuiPlaneAnimationPlayer>().Count(player => player.gameObject.name.StartsWith("equipfly")));
		Assert.Equal(6, FindAll<Transform>().Count(node => node.gameObject.name.StartsWith("equip_")));
		Assert.Equal("0 0 0", Texts(store.m_ContentEquipNumber));
		// Sixteen frames later the flights are gone, the counters match the profile, and the box
		// has cost 30 of the 100 jewels.
		Run(16);
		Assert.Equal(3, FindAll<Transform>().Count(node => node.gameObject.name.StartsWith("equip_")));
		Assert.Equal(string.Join(" ", Gamer.m_EquipNumber), Texts(store.m_ContentEquipNumber));
		Assert.Equal(70, Gamer.m_JewelNum);
	}

	[Theory]
	[InlineData(6, (int)UiSceneSelectCharacter.HandleType.Type_GameStore)]
	[InlineData(7, (int)UiSceneSelectCharacter.HandleType.Type_GameStart)]
	public void IntoCharacterSelectFadesAndOpensItWithTheHandleType(int button, int handleType)
	{
		OpenStore(0);
		Press(button);
		Assert.Null(Find<UiSceneGameStore>());
		Assert.Equal(handleType, (int)Find<UiSceneSelectCharacter>().m_HandleType);
		Assert.NotNull(FindAll<Transform>().FirstOrDefault(node => node.gameObject.name == "FadeScreenEffect"));
		// The fade effect is gone within ten frames.
		Run(10);
		Assert.Null(FindAll<Transform>().FirstOrDefault(node => node.gameObject.name == "FadeScreenEffect"));
	}

	[Fact]
	public void BackOpensTheGameStartAndGivesTheBackKeyBack()
	{
		OpenStore(0);
		Assert.True(Camera.IsSetInputBackLogic);
		Key(KeyCode.Escape);
		Assert.Null(Find<UiSceneGameStore>());
		Assert.Equal("UIGameStart.prefab", Camera.transform.GetChild(0).gameObject.name);
		Assert.False(Camera.IsSetInputBackLogic);
		Assert.False(Application.HasQuit);
	}

	[Fact]
	public void RollCounterRollsOverFramesAndThePlayerEndsOnce()
	{
		GuiPlaneAnimationTextRoll roll = new GameObject("roll").AddComponent<GuiPlaneAnimationTextRoll>();
		// True sets the value at once; the call without it rolls to the value over the following
		// frames.
		roll.SetIntegerRollValue(7, true);
		Assert.Equal("7", roll.Text);
		roll.SetIntegerRollValue(107);
		Run();
		Assert.InRange(int.Parse(roll.Text), 8, 106);
		Run(30);
		Assert.Equal("107", roll.Text);

		GuiPlaneAnimationPlayer player = new GameObject("effect").AddComponent<GuiPlaneAnimationPlayer>();
		// The player ends within thirteen frames but not within three, and it ends once only.
		player.m_PlayTime = 0.25f;
		int ends = 0;
		player.m_OnPlayEnd = () => ends++;
		Run(3);
		Assert.Equal(0, ends);
		Run(10);
		Assert.Equal(1, ends);
	}
}
