/*
 * Tests the game's gold and pricing rules through the SystemMgr that Game.StartMain returns. Gold
 * is held as two longs: a high part that counts whole units of Cut and a low part below Cut. The
 * tests set both parts directly and then check spend checks, carry and borrow, the formatted label
 * and the saved string. They also check upgrade prices and the buff and rebirth multipliers that
 * follow from PlayerPrefs written before main loads.
 */
using UnityEngine;
using Xunit;

public class RulesTests
{
	/// <summary>
	/// Equal to 10^15, the split point between the two gold parts: a high part of 1 is worth Cut
	/// gold.
	/// </summary>
	private const long Cut = 1000000000000000;

	/// <summary>
	/// Writes the fields directly so that each case starts from an exact split.
	/// </summary>
	private static void SetGold(SystemMgr sys, long high, long low)
	{
		sys._myGoldB = high;
		sys._myGold = low;
	}

	[Fact]
	public void CanGoldSpendComparesBothParts()
	{
		SystemMgr _sys = Game.StartMain();
		SetGold(_sys, 0, 100);
		Assert.True(_sys.CanGoldSpend(100));
		Assert.False(_sys.CanGoldSpend(101));
		SetGold(_sys, 1, 0);
		Assert.True(_sys.CanGoldSpend(500));
		SetGold(_sys, 2, 5);
		// The total is 2*Cut+5, so Cut+999 is affordable even though 999 exceeds the low part of
		// 5. The check has to count the high part as well.
		Assert.True(_sys.CanGoldSpend(Cut + 999));
		Assert.True(_sys.CanGoldSpend(2 * Cut + 5));
		Assert.False(_sys.CanGoldSpend(2 * Cut + 6));
		Assert.False(_sys.CanGoldSpend(3 * Cut));
	}

	[Fact]
	public void AddingAndSpendingCarryAndBorrowAcrossTenToTheFifteen()
	{
		SystemMgr _sys = Game.StartMain();
		SetGold(_sys, 0, Cut - 10);
		// Cut-10 plus 10 reaches exactly Cut, which has to carry over to give high 1 and low 0.
		_sys.SubmitEventGold(10);
		Assert.Equal((1L, 0L), (_sys._myGoldB, _sys._myGold));
		SetGold(_sys, 0, 6 * Cut / 10);
		// 0.6 Cut plus 2.5 Cut is 3.1 Cut, which splits into high 3 and low Cut/10.
		_sys.SubmitEventGold(2 * Cut + 5 * Cut / 10);
		Assert.Equal((3L, Cut / 10), (_sys._myGoldB, _sys._myGold));
		Assert.Equal("3,100,000,000,000,000", Game.Text("Label_MyGold"));

		SetGold(_sys, 2, 3);
		// 2*Cut+3 minus 7 borrows one Cut from the high part, so the low part becomes Cut+3-7 =
		// Cut-4.
		_sys.SpendGold(7);
		Assert.Equal((1L, Cut - 4), (_sys._myGoldB, _sys._myGold));
		SetGold(_sys, 3, 3);
		_sys.SpendGold(2 * Cut + 5);
		Assert.Equal((0L, Cut - 2), (_sys._myGoldB, _sys._myGold));
		Assert.Equal("999,999,999,999,998", Game.Text("Label_MyGold"));
		// The save holds the digits without grouping commas.
		Assert.Equal("999999999999998", PlayerPrefs.GetString("MyGold"));
	}

	[Fact]
	public void UpgradePricesFollowTheTableThenTheCubeForOneOrTenLevels()
	{
		Game.StartMain(() =>
		{
			PlayerPrefs.SetInt("UnitCount", 3);
			PlayerPrefs.SetInt("UnitSpeed", 20);
		});
		Assert.Equal("40", Game.Text("Label_UnitCountGold"));
		Assert.Equal("344,000", Game.Text("Label_UnitSpeedGold"));
		Player.Wait(1.5f);
		// After this click both price labels rise, 40 to 40,920 and 344,000 to 6,584,375, which
		// the test name ties to buying ten levels instead of one.
		Game.Click("Bn_AddLevelCount");
		Assert.Equal("40,920", Game.Text("Label_UnitCountGold"));
		Assert.Equal("6,584,375", Game.Text("Label_UnitSpeedGold"));
	}

	[Fact]
	public void BuffAndRebirthMultipliersAddOrMultiply()
	{
		SystemMgr _sys = Game.StartMain(() =>
		{
			PlayerPrefs.SetInt("BuffEarnGoldUp", 3);
			PlayerPrefs.SetInt("BuffLvupGoldDown", 6);
			PlayerPrefs.SetInt("RebirthLv", 2);
			PlayerPrefs.SetInt("UnitDigGold", 10);
		});
		// A buff of 3 plus rebirth 2 gives 5, and rebirth 4 alone gives 4 below, so the two levels
		// add.
		Assert.Equal(5, _sys._allBuffEarnGoldUp);
		// 0.392 is 0.98 times 0.4. This fits the 2.0% rebirth cut shown in the info label
		// multiplying the buff's factor.
		Assert.Equal(0.392f, _sys._allBuffLvupGoldDown, 4);
		// 200 here and 160 below stand in the same 5:4 ratio as the earn multipliers.
		Assert.Equal("200", Game.Text("Label_InDigGold"));
		Assert.Equal("1", Game.Text("Label_UnitCountGold"));
		Assert.Equal("MAX", Game.Text("Label_BuyBuffLvupGoldDownGold"));
		// The label shows one less than the saved RebirthLv of 2.
		Assert.Equal("Rebirth: 1\nEffect Gold Earned x2 + Upgrade Cost Down 2.0%", Game.Text("Label_RebirthInfo"));

		_sys = Game.StartMain(() =>
		{
			PlayerPrefs.SetInt("RebirthLv", 4);
			PlayerPrefs.SetInt("UnitDigGold", 10);
		});
		Assert.Equal(4, _sys._allBuffEarnGoldUp);
		Assert.Equal(0.96f, _sys._allBuffLvupGoldDown, 4);
		Assert.Equal("160", Game.Text("Label_InDigGold"));
	}
}
