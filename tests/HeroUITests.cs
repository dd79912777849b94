/*
 * Checks three hero screens against a reset engine: the arena start check on the selected party,
 * where a tooltip lands for a named camera, and the level-up and enchant panels for a hero whose
 * values are set high by hand.
 */
using System;
using UnityEngine;
using Xunit;

public class HeroUITests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test and disposes it after, so every test starts and
	/// ends with a reset engine.
	/// </summary>
	public HeroUITests()
	{
		Engine.Reset();
	}

	public void Dispose()
	{
		Engine.Reset();
	}

	[Fact]
	public void PvpStartNeedsAHeroInTheSelectedParty()
	{
		CHeroInvenData data = new GameObject("HeroInven").AddComponent<HeroInven>().HeroInvenData;
		HeroUIValidation validation = new GameObject("HeroUIValidation").AddComponent<HeroUIValidation>();
		// Party 0 holds 5 in its first slot; every slot of party 1 holds 0, and only party 0
		// passes the check.
		data.party = new int[][] { new int[] { 5, 0, 0 }, new int[3] };
		data.selectPartyNumber = 1;

		Assert.False(validation.CheckTeamMemberPvp(HeroUIValidation.Type.kStartPvpArena));
		data.selectPartyNumber = 0;
		Assert.True(validation.CheckTeamMemberPvp(HeroUIValidation.Type.kStartPvpArena));
	}

	[Fact]
	public void TooltipStandsAtTheNamedCamerasPoint()
	{
		CommonUI common = new GameObject("CommonUI").AddComponent<CommonUI>();
		// At half scale the parent would halve a local position, so the assertion can tell a world
		// placement from a local one.
		common.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		common._toolTip = new GameObject("ToolTip");
		common._toolTip.transform.parent = common.transform;
		common._toolTipTitle = common._toolTip.AddComponent<UILabel>();
		common._toolTipText = common._toolTip.AddComponent<UILabel>();
		new GameObject("UI Camera1").AddComponent<Camera>();

		common.ToolTip("Fire", "Burns", "UI Camera1", new Vector3(100f, 50f, 0f));
		Assert.Equal(new Vector3(100f, 50f, 0f), common._toolTip.transform.position);
	}

	[Fact]
	public void LevelUpAndEnchantPanelsOpenPastTheirTablesLastRows()
	{
		using (ExampleFolder example = new ExampleFolder())
		{
			example.RunAfterLogin("HeroUIManager.Show", "HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Level");
			HeroInfo arin = HeroInven.Instance.GetHeroInfo(11);
			arin.level = 30;
			HeroUIUP.Instance.SetupHeroUpgrade();
			Assert.Equal("30/13", HeroUIUP.Instance.Lbl_BeforeUpgrade[0].text);

			// Enchant 11 must show as "+11"; resetting the hero afterwards must leave the message
			// box hidden.
			arin.enchant = 11;
			HeroUIUP.Instance.SetupStageNew();
			Assert.Equal("+11", HeroUIUP.Instance._statusBefore[0].text);
			HeroUIUP.Instance.OnClickResertHeroBut();
			Assert.False(MessageBoxUI.Instance.gameObject.activeSelf);
		}
	}
}
