/*
 * Exercises UserData as the running game holds it: each test's constructor starts the game and
 * takes DataClass.Instance.userData, so every test begins with the defaults of an empty save. The
 * tests cover the purse and food setters with their events, spending and adding costs, flags, the
 * inventory queries, the main character and party, hit rates by rank, tower data built on demand
 * and tower records, and unlock conditions read from gameRecord. Several check derived numbers,
 * such as stats after rebirth and equipment bonuses, against values set up in the same test.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

public class UserDataTests : SceneTest
{
	private UserData user;

	public UserDataTests()
	{
		// xUnit builds a new instance for each test, so each test gets its own started game.
		StartGame();
		user = DataClass.Instance.userData;
	}

	[Fact]
	public void PurseChangesRaiseTheirEvents()
	{
		List<string> events = new List<string>();
		user.OnDeltaGoldNum.OnAction += n => events.Add("delta " + n);
		user.OnGoldNumChange.OnAction += n => events.Add("gold " + n);
		user.OnDiaNumChange.OnAction += n => events.Add("dia " + n);

		user.GoldNum = 100;
		user.GoldNum = 70;
		user.DiaNum = 5;

		// Each gold change first reports the difference, then the new total; 100 to 70 reports
		// -30.
		Assert.Equal(new[] { "delta 100", "gold 100", "delta -30", "gold 70", "dia 5" }, events);
	}

	[Fact]
	public void FoodStaysWithinBoundsAndHungerCounts()
	{
		int lastHunger = -1;
		user.OnHungerDayChange.OnAction += n => lastHunger = n;

		// Food is capped at 500.
		user.FoodNum = 900;
		Assert.Equal(500, user.FoodNum);
		user.FoodNum = -2;
		user.FoodNum = -1;
		// Negative food is stored as 0 and each negative set adds a hunger day, so -2 then -1
		// gives two days and the event carries 2.
		Assert.Equal((0, 2, 2), (user.FoodNum, user.HungerDay, lastHunger));
		user.FoodNum = 0;
		// Setting exactly 0 leaves the hunger count alone; only a positive amount clears it.
		Assert.Equal(2, user.HungerDay);
		user.FoodNum = 3;
		Assert.Equal((3, 0), (user.FoodNum, user.HungerDay));
	}

	[Fact]
	public void CostsAreCheckedSpentAndAdded()
	{
		user.GoldNum = 50;
		DCCost gold60 = new DCCost(DCCostType.gold, 60);
		Assert.False(user.IsExistCost(gold60));
		// A failed spend must leave the purse untouched.
		Assert.False(user.ConsumeCost(gold60));
		Assert.Equal(50, user.GoldNum);

		user.AddCost(gold60);
		// A null cost is ignored.
		user.AddCost(null);
		user.AddCost(new DCCost(DCCostType.dia, 4));
		Assert.True(user.ConsumeCost(gold60));
		// 50 + 60 = 110 gold minus 60 leaves 50, and the 4 dia are untouched.
		Assert.Equal((50, 4), (user.GoldNum, user.DiaNum));
		// 5 dia against 4 held fails.
		Assert.False(user.ConsumeCost(new DCCost(DCCostType.dia, 5)));

		// A free cost succeeds at any amount, and a not-available cost is never held.
		Assert.True(user.ConsumeCost(new DCCost(DCCostType.free, 1000)));
		Assert.False(user.IsExistCost(new DCCost(DCCostType.notAvailable)));
	}

	[Fact]
	public void FlagsTellAbsentFromZero()
	{
		Assert.Equal(-1, user.GetFlag("boss"));
		// With no value SetFlag stores 1, and 0 is kept as a real value, distinct from absent.
		user.SetFlag("boss");
		Assert.Equal(1, user.GetFlag("boss"));
		user.SetFlag("boss", 0);
		Assert.Equal(0, user.GetFlag("boss"));
	}

	[Fact]
	public void InventoryCountsAndFindsItems()
	{
		ItemData sword = new ItemData { id = "sword", instanceId = "s1", itemType = ItemType.Sword };
		ItemData bow = new ItemData { id = "bow", instanceId = "b1", itemType = ItemType.Bow };
		user.inventory.AddRange(new[] {
			sword,
			new ItemData { id = "potion", instanceId = "p1", itemType = ItemType.Potion, overlapCount = 3 },
			bow,
			new ItemData { id = "potion", instanceId = "p2", itemType = ItemType.Potion, overlapCount = 4 },
		});

		Assert.Same(bow, user.GetItemDataById("bow"));
		Assert.Null(user.GetItemDataById("axe"));
		// Potions count as neither weapons nor armour, so the weapon count is 2.
		Assert.Equal((2, 0), (user.ItemCount(ItemCategory.Weapon), user.ItemCount(ItemCategory.Armor)));
		// Both potion stacks add up, 3 + 4 = 7.
		Assert.Equal(7, user.ItemTotalOverrapCount(ItemCategory.Potion));
		// Index 1 within the weapon category skips the potion between sword and bow.
		Assert.Same(bow, user.ItemAt(ItemCategory.Weapon, 1));
		Assert.Null(user.ItemAt(ItemCategory.Weapon, 2));

		user.SetMainCharacter("warrior", new ObscuredInt[] { 0, 0, 0 });
		user.charData[0].atkItem = new ItemData { instanceId = "s1" };
		// Equipment is matched by instanceId, so a different object carrying "s1" still marks the
		// sword as equipped.
		Assert.True(user.IsEquipedItem(sword));
		Assert.False(user.IsEquipedItem(bow));
		Assert.False(user.IsEquipedItem(null));
	}

	[Fact]
	public void RebirthRaisesTheMainCharacterAndThePartyLinesUp()
	{
		user.gameRecord.rebornNum = 2;
		user.SetMainCharacter("warrior", new ObscuredInt[] { 1, 2, 3 });
		Assert.Equal(0, user.charData[0].formationPos);
		user.charData.Add(new CharData(CharOriginalData.dict["archer"], 0, 1, true));

		// Switching the main character replaces slot 0 instead of adding a character, so the count
		// stays 2 and the new main takes formationPos 1.
		user.SetMainCharacter("archer", new ObscuredInt[] { 1, 0, 0 });

		CharData main = user.charData[0];
		// The rebirth stats land on the copy; the archer template keeps its atk of 10.
		Assert.Equal((30, 25, 37, 110, 110), (main.stat.atk, main.stat.def, main.stat.con, main.stat.hp, main.finalStat.hp));
		Assert.Equal(10, CharOriginalData.dict["archer"].stat.atk);
		Assert.Equal(1, main.formationPos);
		Assert.Equal(2, user.charData.Count);

		// A weapon of the character's spc type counts half again; armour counts as it is.
		main.atkItem = new ItemData { itemType = ItemType.Bow, val = 10 };
		main.defItem = new ItemData { itemType = ItemType.Armor, val = 4 };
		user.charData[1].atkItem = new ItemData { itemType = ItemType.Sword, val = 10 };
		List<CharData> party = user.GetFullParty();
		Assert.Equal(new[] { 0, 1 }, party.Select(c => c.formationPos));
		// The bow matches the archer: 30 + 10 × 1.5 = 45 atk; the armour adds 4 as is, 25 + 4 =
		// 29.
		Assert.Equal((45, 29), (main.finalStat.atk, main.finalStat.def));
		// The sword gives a plain 10 to the character at position 0, reaching 20.
		Assert.Equal(20, party[0].finalStat.atk);
		// With positions 0 and 1 filled, 2 is returned.
		Assert.Equal(2, user.GetLeftPartyPos());
	}

	[Fact]
	public void FrontRanksAreHitMost()
	{
		user.charData.Add(new CharData(CharOriginalData.dict["warrior"], 4, 1, true));
		user.charData.Add(new CharData(CharOriginalData.dict["warrior"], 0, 1, true));
		user.charData.Add(new CharData(CharOriginalData.dict["archer"], 2, 1, true));

		float[] rates = user.charData.Select(user.GetHitRate).ToArray();

		// The three rates sum to 1, and the warrior created with 0 takes half of all hits.
		Assert.Equal(new[] { 1f / 6, 3f / 6, 2f / 6 }, rates);
	}

	[Fact]
	public void TheTowerOfThePlayersPositionIsBuiltOnFirstVisit()
	{
		user.playerPos = "12";
		// Tower 12 yields no tower or floor data.
		Assert.Null(user.GetTowerDataPlayerPos());
		Assert.Null(user.GetFloorDataPlayerPos());

		user.playerPos = "21";
		List<FloorTileData> tiles = user.GetFloorDataPlayerPos();
		Assert.Equal(45, tiles.Count);
		// Every tile of tower 21's first floor holds one to maxMobSwarmNum slimes.
		Assert.All(tiles, t => Assert.Equal((FloorTileType.Mob, "slime"), (t.tileType, t.mobID)));
		Assert.All(tiles, t => Assert.InRange(t.mobNum, 1, DCConst.maxMobSwarmNum));
		// A second call returns the same list instead of building a new floor.
		Assert.Same(tiles, user.GetFloorDataPlayerPos());

		// No punk may appear on floor 6 of tower 21.
		user.GetTowerDataPlayerPos().BuildNewFloor(5);
		Assert.All(user.GetFloorDataPlayerPos(), t => Assert.Equal(FloorTileType.Empty, t.tileType));
	}

	[Fact]
	public void TowerRecordsAddUp()
	{
		Assert.Equal((0, 0), (user.GetTowerClearNum("31"), user.GetTowerTotalClearNum()));
		user.playerPos = "31";
		user.GetTowerDataPlayerPos().towerRecord = new TowerRecord { towerClearNum = 2, towerPlayTime = 1.5f };
		user.playerPos = "21";
		user.GetTowerDataPlayerPos().towerRecord = new TowerRecord { towerClearNum = 3, towerPlayTime = 2f };

		// Clears add up to 2 + 3 = 5, and play time to 1.5 + 2 = 3.5.
		Assert.Equal((2, 5, 3.5f), (user.GetTowerClearNum("31"), user.GetTowerTotalClearNum(), user.GetTowerPlayTime()));
	}

	[Fact]
	public void UnlocksNeedEveryConditionMet()
	{
		UnlockCondition condition = new UnlockCondition { unlockCond = new List<UnlockConditionEntity> {
			new UnlockConditionEntity { unlockType = UnlockType.TotalKillNum, unlockNum = 10 },
			new UnlockConditionEntity { unlockType = UnlockType.TotalKill_2_Num, unlockNum = 1 },
			new UnlockConditionEntity { unlockType = UnlockType.TotalRebirthNum, unlockNum = 1 },
		} };
		// Each condition gives one line, joined by newlines with none after the last.
		Assert.Equal("Defeat 10 monsters in all\nDefeat 1 bosses\nBe reborn 1 times", condition.GetUnlockCondString());

		user.gameRecord.totalKillNum0 = 8;
		user.gameRecord.totalKillNum2 = 1;
		user.gameRecord.rebornNum = 1;
		// With kills of 8 + 1 = 9 against the 10 needed, the condition set still fails.
		Assert.False(condition.IsUnlockAvailable());
		user.gameRecord.totalKillNum3 = 1;
		// One more kill in totalKillNum3 makes every condition hold.
		Assert.True(condition.IsUnlockAvailable());

		// An empty condition list is always met and describes itself as an empty string.
		Assert.True(new UnlockCondition().IsUnlockAvailable());
		Assert.Equal(string.Empty, new UnlockCondition().GetUnlockCondString());

		Assert.False(user.IsUnlockedObj("tower21"));
		// Unlocking is plain membership of the ID in unlockObjID.
		user.unlockObjID.Add("tower21");
		Assert.True(user.IsUnlockedObj("tower21"));
	}
}
