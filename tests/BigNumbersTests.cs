/*
 * Tests the BigNumbers scene's two-part counter and SystemMgr.KMBMaker. Each click adds 500 to the
 * low label, and 820 plus 500 wraps to 320 while the high label goes from 45 to 46.
 */
using UnityEngine;
using Xunit;

public class BigNumbersTests
{
	[Fact]
	public void ClickAddsToTheLowCounterAndCarriesIntoTheHighOne()
	{
		Game.FirstLaunch("BigNumbers");
		Assert.Contains("gui 320\ngui 45\n", Player.Show().Replace("\r", ""));
		Player.Press("Click");
		Player.Wait(0.1f);
		Assert.Contains("gui 820\ngui 45\n", Player.Show().Replace("\r", ""));
		Player.Press("Click");
		Player.Wait(0.1f);
		Assert.Contains("gui 320\ngui 46\n", Player.Show().Replace("\r", ""));
		Game.NoErrors();
	}

	[Theory]
	[InlineData(999, "999.00")]
	[InlineData(1500, "1.50K")]
	[InlineData(2500000, "2.50M")]
	[InlineData(3e9, "3.00B")]
	[InlineData(4e12, "4.00T")]
	[InlineData(5e15, "5.00P")]
	[InlineData(6e18, "6.00E")]
	[InlineData(7e21, "7.00Z")]
	[InlineData(8e24, "8.00Y")]
	[InlineData(9e27, "9000.00Y")]
	public void KMBMakerPicksTheSuffixOfEachRange(double value, string expected)
	{
		Assert.Equal(expected, SystemMgr.KMBMaker(value));
	}
}
