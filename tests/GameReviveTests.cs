/*
 * Drives the game main through harm, death and the revive scene by keys, checking the blood text,
 * the pause and the jewels after each step. Harm ticks are reached by counting frames, so the
 * frame counts in these runs are part of what is checked.
 */
using UnityEngine;
using Xunit;
using static UiSceneUICamera.UISceneId;

public class GameReviveTests : GameFrames
{
	// The game main with 25 blood: one harm later the player dies and the revive scene opens.
	static UiSceneRevive Die(int jewels)
	{
		StartGame(Id_UIGameMain, jewels);
		GameCenterEviroment.MainProfile.m_PlayerData.m_HealthPoint = 25;
		// The first harm lands on the fifteenth frame after the start frame, so seventeen runs
		// reach the tick that takes this 25 to 0, with frames to spare.
		Run(17);
		return Find<UiSceneRevive>();
	}

	[Fact]
	public void HarmTicksEveryIntervalAndDeathPausesAndOpensOneReviveScene()
	{
		StartGame(Id_UIGameMain, 0);
		UiSceneGameMain main = Find<UiSceneGameMain>();
		Assert.Equal("100", main.m_ContentBlood.Text);
		Run(14);
		Assert.Equal("100", main.m_ContentBlood.Text);
		// Fourteen frames after the start frame keep 100; the fifteenth takes 25.
		Run();
		Assert.Equal("75", main.m_ContentBlood.Text);
		// The three more ticks of 25 that reach 0 are all due within these eighty frames.
		Run(16 * 5);
		Assert.Equal("0", main.m_ContentBlood.Text);
		Assert.True(Camera.IsGamePause);
		Assert.Single(FindAll<UiSceneRevive>());
		Assert.Same(main.transform, Find<UiSceneRevive>().transform.parent);
	}

	[Fact]
	public void RestartRefillsTheBloodAndStartsANewGame()
	{
		UiSceneRevive revive = Die(0);
		UiSceneGameMain oldMain = Find<UiSceneGameMain>();
		// The revive scene selects its button 1 first; one left arrow reaches button 0, which
		// restarts.
		Assert.Equal(1, revive.GetComponent<GuiExtendButtonGroup>().m_FuncSelected);
		Key(KeyCode.LeftArrow);
		Key(KeyCode.Return);
		Run();
		UiSceneGameMain main = Find<UiSceneGameMain>();
		Assert.NotSame(oldMain, main);
		Assert.Null(Find<UiSceneRevive>());
		Assert.Equal((100, "100", false), (GameCenterEviroment.MainProfile.m_PlayerData.m_HealthPoint, main.m_ContentBlood.Text, Camera.IsGamePause));
		// The new game's harm comes after its own interval, not the old game's.
		Run(16);
		Assert.Equal("75", main.m_ContentBlood.Text);
	}

	[Fact]
	public void ReviveBuysThroughTheSaleDialogAndResumesTheGame()
	{
		Die(50);
		UiSceneGameMain main = Find<UiSceneGameMain>();
		Key(KeyCode.Return);
		Assert.Equal(GameBaseDefine.SaleItem.SaleItem_Revive, Find<UiSceneGameSale>().SaleItem);
		Key(KeyCode.Return);
		// Ok in the sale dialog spends 5 of the 50 jewels and refills the blood within the buying
		// frame.
		Assert.Equal((45, "100", false), (Gamer.m_JewelNum, main.m_ContentBlood.Text, Camera.IsGamePause));
		Run();
		Assert.Null(Find<UiSceneRevive>());
		Assert.Null(Find<UiSceneGameSale>());
		// The harm interval restarts at the purchase: fourteen frames after it keep 100 and the
		// fifteenth takes 25.
		Run(13);
		Assert.Equal("100", main.m_ContentBlood.Text);
		Run();
		Assert.Equal("75", main.m_ContentBlood.Text);
	}

	[Fact]
	public void ACancelledReviveSaleLeavesTheReviveScreenOpen()
	{
		UiSceneRevive revive = Die(50);
		Key(KeyCode.Return);
		Key(KeyCode.RightArrow);
		Key(KeyCode.Return);
		Run();
		Assert.Same(revive, Find<UiSceneRevive>());
		Assert.Null(Find<UiSceneGameSale>());
		Assert.Equal((50, 0, true), (Gamer.m_JewelNum, GameCenterEviroment.MainProfile.m_PlayerData.m_HealthPoint, Camera.IsGamePause));
		Key(KeyCode.LeftArrow);
		// Once the dialog is gone the revive scene takes arrows again, moving from 1 to 0.
		Assert.Equal(0, revive.GetComponent<GuiExtendButtonGroup>().m_FuncSelected);
	}
}
