using System;
using UnityEngine;
using Xunit;

public class HeroUITests : IDisposable
{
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
		data.party = new int[][] { new int[] { 5, 0, 0 }, new int[3] };
		data.selectPartyNumber = 1;

		Assert.False(validation.CheckTeamMemeberPvp(HeroUIValidation.Type.kStartPvpArena));
		data.selectPartyNumber = 0;
		Assert.True(validation.CheckTeamMemeberPvp(HeroUIValidation.Type.kStartPvpArena));
	}
}
