using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnionAssets.FLE;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
	[Fact]
	public void AButtonClickSendsItsEventToTheFsm()
	{
		StartGame();
		Log();

		// Invoking onClick directly stands in for a tap; the button's only effect is one GoTown
		// event to the FSM.
		Find("TownButton").GetComponent<Button>().onClick.Invoke();

		Assert.Equal(new[] { "PlayMakerFSM.SendEvent GoTown" }, Log());
	}

	[Fact]
	public void AnAchievementReachingItsGoalUnlocksAndIsKeptAcrossStarts()
	{
		StartGame();
		DCAchievementManager achievements = DCAchievementManager.Instance;
		DCAchievementEntity firstKill = achievements.GetAchieveEntity("ACH_FIRST_KILL");
		// Lookup by ID and by short name reach the same entity, and an unknown name gives null.
		Assert.Same(firstKill, achievements.GetAchieveEntityByName("firstKill"));
		Assert.Null(achievements.GetAchieveEntityByName("unknown"));
		Log();

		firstKill.Increase(1);
		Assert.True(firstKill.isComplete);
		// Reaching the goal unlocks on Google Play once, and a further Increase on a completed
		// entity sends nothing.
		Assert.Equal(new[] { "GooglePlayManager.UnlockAchievementById ACH_FIRST_KILL" }, Log());
		firstKill.Increase(1);
		Assert.Empty(Log());

		// The second start reads the save written for the first, so completion survives a restart
		// while slayer, never finished, stays incomplete.
		StartGame();
		Assert.True(DCAchievementManager.Instance.GetAchieveEntityByName("firstKill").isComplete);
		Assert.False(DCAchievementManager.Instance.GetAchieveEntityByName("slayer").isComplete);
	}

	[Fact]
	public void StepAchievementsAddAStepAndStartAgain()
	{
		StartGame();
		DCAchievementManager achievements = DCAchievementManager.Instance;
		DCAchievementEntity slayer = achievements.GetAchieveEntityByName("slayer");
		DCAchievementEntity towerMaster = achievements.GetAchieveEntityByName("towerMaster");
		Log();

		// Ten kills fill one step: currentStep goes back to 0 and Google Play is told to add 1,
		// without the whole achievement completing.
		slayer.Increase(10);
		Assert.Equal(0, slayer.currentStep);
		Assert.False(slayer.isComplete);
		Assert.Equal(new[] { "GooglePlayManager.incrementAchievementById ACH_SLAYER 1" }, Log());

		// Without fireImmediatly an entry waits for a call that ignores the flag.
		towerMaster.Increase(3);
		Assert.Empty(Log());
		// Passing true sends the held entry, which completes towerMaster.
		achievements.FireAchievement(true);
		Assert.True(towerMaster.isComplete);

		slayer.Increase(4);
		// Reset clears a partly filled step back to 0.
		achievements.ResetAchieveStep("ACH_SLAYER");
		Assert.Equal(0, slayer.currentStep);
	}

	[Fact]
	public void WithoutASignedInPlayerNothingCountsOrLoads()
	{
		// Set before StartGame so the scene starts with no signed-in player.
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		StartGame();
		DCAchievementEntity firstKill = DCAchievementManager.Instance.GetAchieveEntityByName("firstKill");

		firstKill.Increase(1);
		Update(1);

		Assert.Equal(0, firstKill.currentStep);
		// Only the failed login check is reported, and no leaderboard loads or achievement calls
		// follow.
		Assert.Equal(new[] { "OnSocialIsLoginOK : False" }, Log().Where(l => l.StartsWith("OnSocial") || l.StartsWith("GooglePlay")));
	}

	[Fact]
	public void ASignedInPlayersLeaderboardsLoad()
	{
		StartGame();
		Log();

		// Two frames give the login check and the four leaderboard loads the chance to run; each
		// of the four IDs is loaded once, in slot order.
		Update(2);

		Assert.Equal(new[] {
			"OnSocialIsLoginOK : True",
			"GooglePlayManager.LoadLeaderBoard LEADERBOARD_ID_1",
			"GooglePlayManager.LoadLeaderBoard LEADERBOARD_ID_2",
			"GooglePlayManager.LoadLeaderBoard LEADERBOARD_ID_3",
			"GooglePlayManager.LoadLeaderBoard LEADERBOARD_ID_4",
		}, Log().Where(l => l.StartsWith("OnSocial") || l.StartsWith("GooglePlay")));
	}

	[Fact]
	public void TheSceneSettingsAreReachedThroughInstance()
	{
		StartGame();

		// Instance is the DCSetting component on the StartScene object, and its data carries the
		// 0.8 music volume.
		Assert.Same(Find("StartScene").GetComponent<DCSetting>(), DCSetting.Instance);
		Assert.Equal(0.8f, DCSetting.Instance.data.musicVolume);
	}

	[Fact]
	public void AGameSavedOnQuitComesBackWholeAtTheNextStart()
	{
		StartGame();
		UserData user = DataClass.Instance.userData;
		// A fresh save starts with no gold, and an unset flag reads as -1.
		Assert.Equal(0, user.GoldNum);
		Assert.Equal(-1, user.GetFlag("tutorial"));

		user.GoldNum = 120;
		user.DiaNum = 7;
		user.FoodNum = 300;
		user.SetFlag("tutorial", 2);
		user.playerPos = "31";
		user.SetMainCharacter("warrior", new ObscuredInt[] { 1, 0, 0 });
		user.charData[0].stat.conlv = 4;
		user.charData[0].atkItem = new ItemData { id = "sword", instanceId = "sword-1", itemType = ItemType.Sword, val = 10, optionList = new List<ItemOptionData> { new ItemOptionData(ItemOptionType.Atk, 0.5f) } };
		user.inventory.Add(new ItemData { id = "potion", instanceId = "potion-1", itemType = ItemType.Potion, overlapCount = 3, itemSprite = new SSprite("items/potion"), optionList = new List<ItemOptionData>() });
		// Builds tower 31's floor so its tiles exist to be saved.
		user.GetFloorDataPlayerPos();
		user.GetTowerData("31").towerRecord.towerClearNum = 2;
		user.gameRecord.totalKillNum1 = 9;
		// Quitting writes the save that the next StartGame reads from the same folder.
		StartScene.Send(scene, "OnApplicationQuit");

		StartGame();
		UserData loaded = DataClass.Instance.userData;
		Assert.NotSame(user, loaded);
		Assert.Equal((120, 7, 300, 2, "31"), (loaded.GoldNum, loaded.DiaNum, loaded.FoodNum, loaded.GetFlag("tutorial"), (string)loaded.playerPos));
		// Atk 22 is the value SetMainCharacter derived, restored as saved.
		Assert.Equal(22, loaded.charData[0].stat.atk);
		Assert.Equal(4, loaded.charData[0].stat.conlv);
		Assert.Equal("sword", loaded.charData[0].atkItem.id);
		// An empty armour slot must load back as null, not as an empty item.
		Assert.Null(loaded.charData[0].defItem);
		Assert.Equal(0.5f, loaded.charData[0].atkItem.optionList[0].val);
		ItemData potion = loaded.GetItemDataById("potion");
		Assert.Equal((3, "items/potion"), (potion.overlapCount, potion.itemSprite.spriteAssetPath));
		// All 45 tiles of the built floor are restored.
		Assert.Equal(45, loaded.GetTowerData("31").tileData.Count);
		Assert.Equal(2, loaded.GetTowerClearNum("31"));
		Assert.Equal(9, loaded.gameRecord.GetAllTimeTotalKillNum());
	}
}
