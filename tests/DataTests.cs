/*
 * Checks the game's pure data helpers: leaderboard and billing ID tables, cost arithmetic and
 * text, number shortening, the one-handler event type and mob data filtering. The first three
 * tests call static helpers with no scene, while the cost control, mob registration and mob lookup
 * tests build the start scene through StartGame so its loaders and controls have run.
 * MobFiltersMatchTowerAndFloor needs no scene because IsFilterOk reads only its own filter string.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataTests : SceneTest
{
	[Fact]
	public void IdLookUpsMapEachSlot()
	{
		// Slots 0 to 3 map to the four IDs, and slot 4 is past the table and yields null.
		Assert.Equal(new[] { "LEADERBOARD_ID_1", "LEADERBOARD_ID_2", "LEADERBOARD_ID_3", "LEADERBOARD_ID_4", null },
			Enumerable.Range(0, 5).Select(DCConst.GetLeaderID));
		for (int n = 0; n < 4; n++)
			Assert.Equal(n, DCConst.GetLaderBoardNumber(DCConst.GetLaderBoardId(n)));
		// An unknown ID also gives 0, so a result of 0 cannot tell slot 0 from a miss.
		Assert.Equal(0, DCConst.GetLaderBoardNumber("grp.unknown"));
		// Unlike GetLeaderID, the out-of-range slot here gives an empty string rather than null.
		Assert.Equal(string.Empty, DCConst.GetLaderBoardId(4));

		Assert.Equal(DCConst.IOSInappID + "dia06", DCConst.GetBillingId(5));
		Assert.Equal(string.Empty, DCConst.GetBillingId(6));
	}

	[Fact]
	public void CostsRoundTheSalePriceUpAndShowInFullOrShort()
	{
		DCCost gold = new DCCost(DCCostType.gold, 99);
		// 99 at a 0.25 discount is 99 × 0.75 = 74.25, and the expected 75 shows the price is
		// rounded up, not down.
		Assert.Equal(75, (int)gold.GetSaleCost(0.25f).amount);
		Assert.Equal("<color=#ffdd00>+99 G!</color>", gold.ToString("+", "!"));

		DCCost dia = new DCCost(DCCostType.dia, 12500);
		// With a threshold of 1000 the amount 12500 is shortened, but with a threshold equal to
		// the amount it is printed in full.
		Assert.Equal("<color=#00ffdd>12.5K D</color>", dia.ToString(1000));
		Assert.Equal("<color=#00ffdd>12500 D</color>", dia.ToString(12500));
		// Free and not-available costs print fixed words with no colour tag, whatever the
		// threshold.
		Assert.Equal("Free", new DCCost(DCCostType.free).ToString(0));
		Assert.Equal("Not available", new DCCost(DCCostType.notAvailable).ToString());
	}

	[Fact]
	public void NumbersShortenWithKMAndB()
	{
		Assert.Equal("999", DCUtility.intToSimple(999, true));
		// With the flag true one decimal is kept and the rest dropped (12.599K becomes 12.5K), and
		// with it false the fraction goes entirely.
		Assert.Equal("12.5K", DCUtility.intToSimple(12599, true));
		Assert.Equal("12K", DCUtility.intToSimple(12599, false));
		Assert.Equal("3M", DCUtility.intToSimple(3000000, true));
		// int.MaxValue, 2147483647, is the largest input and comes out as 2.1B.
		Assert.Equal("2.1B", DCUtility.intToSimple(2147483647, true));
	}

	[Fact]
	public void TheCostControlShowsEachCostType()
	{
		StartGame();
		DCCostControl control = Find("Cost").GetComponent<DCCostControl>();
		GameObject icon = Find("CostIcon");

		// Setting Cost redraws the text, its colour and the icon sprite at once; gold and dia each
		// pick their own colour and sprite.
		control.Cost = new DCCost(DCCostType.gold, 12500);
		Assert.Equal("12.5K", control.amountText.text);
		Assert.Equal(new Color(1f, 0.86f, 0f, 1f), control.amountText.color);
		Assert.Equal("gold", icon.GetComponent<Image>().sprite.name);

		control.Cost = new DCCost(DCCostType.dia, 2500);
		Assert.Equal("2,500", control.amountText.text);
		Assert.Equal(new Color(0f, 0.95f, 1f, 1f), control.amountText.color);
		Assert.Equal("dia", icon.GetComponent<Image>().sprite.name);
		Assert.True(icon.activeSelf);

		// A not-available cost hides the icon and shows a dash.
		control.Cost = new DCCost(DCCostType.notAvailable);
		Assert.Equal("-", control.amountText.text);
		Assert.False(icon.activeSelf);
		control.Cost = new DCCost(DCCostType.free);
		Assert.Equal("Free", control.amountText.text);
	}

	[Fact]
	public void EventsKeepOneOfEachHandler()
	{
		DCAction<int> onChange = new DCAction<int>();
		// Firing with no subscriber must not throw.
		onChange.doAction(1);
		int calls = 0;
		Action<int> count = n => calls += n;

		onChange.OnAction += count;
		// The same handler added twice is kept once, so one firing adds 1, not 2.
		onChange.OnAction += count;
		onChange.doAction(1);
		Assert.Equal(1, calls);

		int replaced = 0;
		// Assigning through JustAction drops count: after firing with 5, calls stays at 1 while
		// only the new handler receives 5.
		onChange.JustAction += n => replaced += n;
		onChange.doAction(5);
		Assert.Equal((1, 5), (calls, replaced));
	}

	[Fact]
	public void MobLoadersRegisterInTheStartSceneOnly()
	{
		GameObject elsewhere = new GameObject("mob");
		elsewhere.AddComponent<MobOriginalDataLoader>().mobData = new MobOriginalData { id = "ghost" };
		// A loader outside the start scene is woken by hand and must leave the static dictionary
		// null.
		elsewhere.SendMessage("Awake");
		UnityEngine.Object.Destroy(elsewhere);
		Assert.Null(MobOriginalData.dict);

		StartGame();
		// After the start scene loads, all five mobs are listed, and the punk, cadre and
		// interviewer lists each hold only mobs of that grade.
		Assert.Equal(new[] { "dragon", "goblin", "lucifer", "orc", "slime" }, MobOriginalData.list.Select(m => m.id));
		Assert.Equal(new[] { "goblin", "slime" }, MobOriginalData.punkList.Select(m => m.id));
		Assert.Equal("orc", MobOriginalData.cadreList.Single().id);
		Assert.Empty(MobOriginalData.interviewerList);
	}

	[Fact]
	public void MobFiltersMatchTowerAndFloor()
	{
		// The range is checked against floorNum + 1.
		MobOriginalData towerRange = new MobOriginalData { filter = "31(1-3)" };
		// Floor 2 is checked as 3, inside 1–3; floor 3 becomes 4 and fails, and tower 21 is not
		// named at all.
		Assert.True(towerRange.IsFilterOk("31", 2));
		Assert.False(towerRange.IsFilterOk("31", 3));
		Assert.False(towerRange.IsFilterOk("21", 0));

		MobOriginalData alternatives = new MobOriginalData { filter = "31(2),21(5-)" };
		// Any one comma-separated entry may match: tower 31 floor 1 gives 2, while tower 21 needs
		// at least 5, so floor 9 (10) passes and floor 1 (2) does not.
		Assert.True(alternatives.IsFilterOk("31", 1));
		Assert.True(alternatives.IsFilterOk("21", 9));
		Assert.False(alternatives.IsFilterOk("21", 1));

		MobOriginalData upTo = new MobOriginalData { filter = "(-2)" };
		// With no tower given any tower matches, and "-2" is an upper bound: floor 1 (2) passes,
		// floor 2 (3) fails.
		Assert.True(upTo.IsFilterOk("any", 1));
		Assert.False(upTo.IsFilterOk("any", 2));

		// No filter accepts everything, but a filter of only commas accepts nothing.
		Assert.True(new MobOriginalData().IsFilterOk("any", 99));
		Assert.False(new MobOriginalData { filter = ",," }.IsFilterOk("any", 0));
	}

	[Fact]
	public void AMobForAGradeTowerAndFloor()
	{
		StartGame();

		// The orc cadre is allowed on tower 31 floor 1 only, so floor 2 finds no cadre and returns
		// null.
		Assert.Equal("orc", MobOriginalData.GetMobData(MobGradeType.Cadre, "31", 1).id);
		Assert.Null(MobOriginalData.GetMobData(MobGradeType.Cadre, "31", 2));
		Assert.Equal("slime", MobOriginalData.GetMobData(MobGradeType.Punk, "21", 0).id);
		// Two punks fit here and the choice is random, so the call is repeated to check it never
		// leaves that pair.
		for (int i = 0; i < 20; i++)
			Assert.Contains(MobOriginalData.GetMobData(MobGradeType.Punk, "31", 3).id, new[] { "slime", "goblin" });
		// With no interviewers loaded the lookup returns null rather than throwing.
		Assert.Null(MobOriginalData.GetMobData(MobGradeType.Interviewer, "31", 0));
	}
}
