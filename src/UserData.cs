/*
 * Holds one player's save data, including currencies, food and hunger, flags, towers, party,
 * inventory and records, mostly in anti-cheat obscured types. UnlockCondition checks requirements
 * against the current save reached through DataClass.Instance.userData. The gold, dia, food and
 * hunger setters raise non-serialized DCAction callbacks after each change. Costs flow through
 * three methods: IsExistCost checks, ConsumeCost checks and subtracts, and AddCost credits. Many
 * lookups recreate a null collection first, so they return empty results instead of failing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

using CodeStage.AntiCheat.ObscuredTypes;


[System.Serializable]
public class UnlockCondition {
	public List<UnlockConditionEntity> unlockCond;
	public DCCost unlockCost;
	
	/// <summary>
	/// All conditions must hold. result only ever goes from true to false, and condition types not
	/// listed in the switch are ignored. For example, with kills 150 and rebirths 1, requirements
	/// of 100 kills and 2 rebirths give false.
	/// </summary>
	public bool IsUnlockAvailable() {
		UserData userData = DataClass.Instance.userData;
		GameRecord gameRecord = userData.gameRecord;
		
		if (unlockCond == null || unlockCond.Count == 0)
			return true;
		
		ObscuredBool result = true;
		for (int i = 0; i < unlockCond.Count; i++) {
			switch(unlockCond[i].unlockType) {
				case UnlockType.TotalKillNum: 
					if (gameRecord.GetAllTimeTotalKillNum() < unlockCond[i].unlockNum) result = false;
					break;
				case UnlockType.TotalRebirthNum:
					if (gameRecord.rebornNum < unlockCond[i].unlockNum) result = false;
					break;
				case UnlockType.TotalTowerClearNum:
					if (DataClass.Instance.userData.GetTowerTotalClearNum() < unlockCond[i].unlockNum) result = false;
					break;
				case UnlockType.TotalKill_0_Num:
					if (gameRecord.totalKillNum0 < unlockCond[i].unlockNum) result = false;
					break;
				case UnlockType.TotalKill_1_Num:
					if (gameRecord.totalKillNum1 < unlockCond[i].unlockNum) result = false;
					break;
				case UnlockType.TotalKill_2_Num:
					if (gameRecord.totalKillNum2 < unlockCond[i].unlockNum) result = false;
					break;
				case UnlockType.TotalKill_3_Num:
					if (gameRecord.totalKillNum3 < unlockCond[i].unlockNum) result = false;
					break;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// One localized line per condition, joined by newlines with none after the last. A condition
	/// type not in the switch still adds its separator, leaving an empty line.
	/// </summary>
	public string GetUnlockCondString() {
		string result = string.Empty;
		
		if (unlockCond == null || unlockCond.Count == 0)
			return result;
		
		for (int i = 0; i < unlockCond.Count; i++) {
			switch(unlockCond[i].unlockType) {
				case UnlockType.TotalKillNum: 
					result += string.Format(Localization.Get("unlock-totalKillNum"), unlockCond[i].unlockNum);
					break;
				case UnlockType.TotalRebirthNum:
					result += string.Format(Localization.Get("unlock-totalRebirthNum"), unlockCond[i].unlockNum);
					break;
				case UnlockType.TotalTowerClearNum:
					result += string.Format(Localization.Get("unlock-totalTowerClearNum"), unlockCond[i].unlockNum);
					break;
				case UnlockType.TotalKill_0_Num:
					result += string.Format(Localization.Get("unlock-totalKill-0-num"), unlockCond[i].unlockNum);
					break;
				case UnlockType.TotalKill_1_Num:
					result += string.Format(Localization.Get("unlock-totalKill-1-num"), unlockCond[i].unlockNum);
					break;
				case UnlockType.TotalKill_2_Num:
					result += string.Format(Localization.Get("unlock-totalKill-2-num"), unlockCond[i].unlockNum);
					break;
				case UnlockType.TotalKill_3_Num:
					result += string.Format(Localization.Get("unlock-totalKill-3-num"), unlockCond[i].unlockNum);
					break;
			}
			
			if (i < unlockCond.Count - 1)
				result += "\n";
		}
		
		return result;
	}
}


[System.Serializable]
public class UserData 
{
	/// <summary>
	/// Keys are stored after ObscuredString.EncryptDecrypt, so reads and writes must go through
	/// GetFlag and SetFlag to match.
	/// </summary>
	public Dictionary<string, ObscuredInt> flag;
	
	public ObscuredInt goldNum;
	[System.NonSerialized]
	public DCAction<int> OnGoldNumChange;
	[System.NonSerialized]
	public DCAction<int> OnDeltaGoldNum;
	/// <summary>
	/// The setter first sends the difference, so 100 to 70 gives -30. It then stores the value and
	/// sends the new total, 70.
	/// </summary>
	public int GoldNum 
	{
		get
		{
			return goldNum;
		}
		set
		{
			OnDeltaGoldNum.doAction(value - goldNum);
			goldNum = value;
			OnGoldNumChange.doAction(goldNum);
		}
	}
	
	public ObscuredInt diaNum;
	[System.NonSerialized]
	public DCAction<int> OnDiaNumChange;
	public int DiaNum 
	{
		get
		{
			return diaNum;
		}
		set
		{
			diaNum = value;
			OnDiaNumChange.doAction(diaNum);
		}
	}
	
	public ObscuredInt foodNum;
	[System.NonSerialized]
	public DCAction<int> OnFoodNumChange;
	public int FoodNum 
	{
		get
		{
			return foodNum;
		}
		// Clamped to the range 0 to fullFood. A negative value becomes 0 and adds one hunger day,
		// and any positive value resets hunger to 0. Setting exactly 0 leaves HungerDay unchanged.
		// For example, setting -3 gives food 0 and one more hunger day.
		set
		{
			foodNum = value;
			if (foodNum > DCConst.fullFood)
				foodNum = DCConst.fullFood;
			if (foodNum < 0) {
				foodNum = 0;
				HungerDay++;
			}
			if (foodNum > 0 && HungerDay > 0) {
				HungerDay = 0;
			}
			OnFoodNumChange.doAction(foodNum);
		}
	}
	
	public ObscuredInt hungerDay;
	[System.NonSerialized]
	public DCAction<int> OnHungerDayChange;
	public int HungerDay
	{
		get
		{
			return hungerDay;
		}
		set
		{
			hungerDay = value;
			OnHungerDayChange.doAction(hungerDay);
		}
		
	}
	
	
	public ObscuredString currentJob;
	
	public ObscuredInt rebirthAtkBonus;
	public ObscuredInt rebirthDefBonus;
	public ObscuredInt rebirthConBonus;
	
	public BlessingData blessingNormal;
	public BlessingData blessingSpecial;
	[System.NonSerialized]
	public DCAction OnBlessingChange;
	
	public List<TowerData> towerData;
	public TownData townData;
	public List<CharData> charData;
	public List<ItemData> inventory;
	public List<string> unlockObjID;
	public GameRecord gameRecord;
	public ObscuredString playerPos;
	
	public ObscuredDouble lastSalaryTime;
	public ObscuredDouble nexSalaryTime;
	
	public ObscuredDouble lastADFreeDiaTime;
	public ObscuredDouble nextADFreeDiaTime;

	/// <summary>
	/// A new game, ready to be saved as it is.
	/// </summary>
	public UserData()
	{
		flag = new Dictionary<string, ObscuredInt>();
		towerData = new List<TowerData>();
		townData = new TownData();
		charData = new List<CharData>();
		inventory = new List<ItemData>();
		gameRecord = new GameRecord();
	}
	
	
	/// <summary>
	/// -1 marks a missing flag, so a stored 0 stays distinguishable.
	/// </summary>
	public int GetFlag(string id)
	{
		if (flag == null)
			flag = new Dictionary<string, ObscuredInt>();
		
		
		if (flag.ContainsKey(ObscuredString.EncryptDecrypt(id)))
			return flag[ObscuredString.EncryptDecrypt(id)];
		else
			return -1;
	}
	
	public void SetFlag(string id, int num = 1)
	{
		if (flag == null)
			flag = new Dictionary<string, ObscuredInt>();
		flag[ObscuredString.EncryptDecrypt(id)] = num;
	}
	
	
	public ItemData GetItemDataById(string id)
	{
		if (inventory == null)
			inventory = new List<ItemData>();
		
		for (int i = 0; i < inventory.Count; i++)
			if (inventory[i].id == id)
				return inventory[i];
		
		return null;
	}
	
	public int ItemCount(ItemCategory cType)
	{
		if (inventory==null) inventory = new List<ItemData>();
		int itemcount = 0;
		
		for (int i = 0; i < inventory.Count; i++)
		{
			if (ItemData.WhichCategory(inventory[i]) == cType)
			{
				itemcount++;
			}
		}
		return itemcount;
	}
	
	/// <summary>
	/// Sums stack sizes (overlapCount) rather than counting entries as ItemCount does.
	/// </summary>
	public int ItemTotalOverrapCount(ItemCategory cType)
	{
		if (inventory==null) inventory = new List<ItemData>();
		int itemcount = 0;
		
		for (int i = 0; i < inventory.Count; i++)
		{
			if (ItemData.WhichCategory(inventory[i]) == cType)
			{
				itemcount += inventory[i].overlapCount;
			}
		}
		return itemcount;
	}
	
	/// <summary>
	/// index counts only items of this category, in inventory order. An index past the last
	/// matching item returns null.
	/// </summary>
	public ItemData ItemAt(ItemCategory cType, int index)
	{
		if (inventory==null) inventory = new List<ItemData>();
		int itemcount = 0;
		
		for (int i = 0 ; i < inventory.Count; i++)
		{
			if (ItemData.WhichCategory(inventory[i]) == cType)
			{
				if (itemcount == index)
				{
					return inventory[i];
				}
				itemcount++;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Refreshes each character's final stats, then returns a new list sorted by formationPos. The
	/// orderby keeps list order for equal positions.
	/// </summary>
	public List<CharData> GetFullParty()
	{
		for (int i = 0 ; i < charData.Count; i++)
		{
			charData[i].UpdateFinalStat();
		}
		
		var orderdList = from cData in charData
						orderby cData.formationPos
						select cData; 
		
		return orderdList.ToList();
	}
	
	public List<FloorTileData> GetFloorDataPlayerPos()
	{
		var towerD = GetTowerDataPlayerPos();
		if (towerD == null)
			return null;
		
		// A floor with fewer than 45 tiles is rebuilt for the current floor number before it is
		// returned.
		if (towerD.tileData == null || towerD.tileData.Count < 45 ) {
			towerD.BuildNewFloor(towerD.currentFloorNum);
		}
		
		return towerD.tileData;
	}
	
	/// <summary>
	/// Creates the tower record on first visit from TowerOriginalData. It returns null when
	/// playerPos is not a known map id.
	/// </summary>
	public TowerData GetTowerDataPlayerPos()
	{
		string currentMapID = playerPos;
		
		TowerData towerD = GetTowerData(currentMapID);
		if (towerD == null) {
			if (!TowerOriginalData.dict.ContainsKey(currentMapID))
				return null;
			
			if (towerData == null)
				towerData = new List<TowerData>();
			towerData.Add(new TowerData(TowerOriginalData.dict[currentMapID]));
			towerD = GetTowerData(currentMapID);	
		}
		
		return towerD;
		
		
	}
	
	public TowerData GetTowerData(string id)
	{
		if (towerData == null || towerData.Count == 0)
			return null;
		
		for (int i = 0; i < towerData.Count; i++) 
		{
			if (towerData[i].id == id)
				return towerData[i];
		}
		
		return null;
	}
	
	/// <summary>
	/// notAvailable and any unlisted type are never affordable, and free always is.
	/// </summary>
	public bool IsExistCost(DCCost cost)
	{
		switch(cost.type) {
			case DCCostType.notAvailable:
				break;
			case DCCostType.free:
				return true;
			case DCCostType.gold:
				if (GoldNum >= cost.amount)
					return true;
				break;
			case DCCostType.dia:
				if (DiaNum >= cost.amount)
					return true;
				break;
		}
		
		return false;
	}
	
	/// <summary>
	/// Subtracts only when the balance covers the amount. It goes through the properties, so the
	/// change callbacks fire.
	/// </summary>
	public bool ConsumeCost(DCCost cost)
	{
		switch(cost.type) {
			case DCCostType.notAvailable:
				break;
			case DCCostType.free:
				return true;
			case DCCostType.gold:
				if (GoldNum >= cost.amount) {
					GoldNum -= cost.amount;
					return true;
				}
				break;
			case DCCostType.dia:
				if (DiaNum >= cost.amount) {
					DiaNum -= cost.amount;
					return true;
				}
				break;
		}
		
		return false;
	}
	
	public void AddCost(DCCost cost)
	{
		if (cost == null)
			return;
		
		switch(cost.type) {
			case DCCostType.notAvailable:
			case DCCostType.free:
				break;
			case DCCostType.gold:
				GoldNum += cost.amount;
				break;
			case DCCostType.dia:
				DiaNum += cost.amount;
				break;
		}
	}
	
	
	public bool IsUnlockedObj(string id)
	{
		if (unlockObjID == null)
			unlockObjID = new List<string>();
		
		if (unlockObjID.Contains(id))
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// Bonuses accumulate across calls. Slot 0 is replaced by a fresh character, then hp gains
	/// rebornNum*10 (3 rebirths give +30), and atk, def and con each gain their total bonus*10.
	/// rebornNum is read from DataClass.Instance.userData, not from this instance.
	/// </summary>
	public void SetMainCharacter(string id, ObscuredInt[] bonus)
	{
		rebirthAtkBonus += bonus[0];
		rebirthDefBonus += bonus[1];
		rebirthConBonus += bonus[2];
		
		if (charData == null)
			charData = new List<CharData>();
		if (charData.Count == 0)
			charData.Add(new CharData(CharOriginalData.dict[id], 0, 0, false));
		else
			charData[0] = new CharData(CharOriginalData.dict[id], 0, 0, false);
		
		GameRecord gameRecord = DataClass.Instance.userData.gameRecord;
		
		charData[0].stat.hp += gameRecord.rebornNum * 10;
		charData[0].finalStat.hp = charData[0].stat.hp;
		charData[0].stat.atk += rebirthAtkBonus * 10;
		charData[0].stat.def += rebirthDefBonus * 10;
		charData[0].stat.con += rebirthConBonus * 10;
		
		// Slot 0 is skipped so its own old position does not block the search.
		int freeFormPos = GetLeftPartyPos(true);
		if (freeFormPos != -1)
			charData[0].formationPos = freeFormPos;
	}
	
	/// <summary>
	/// Returns the lowest position below partyFullCount that no checked character uses, or -1 when
	/// all are taken. For example, positions 0, 1 and 3 give 2.
	/// </summary>
	public int GetLeftPartyPos(bool except0pos = false)
	{
		int startI = except0pos ? 1 : 0;
		
		for (int i = 0 ; i < DCConst.partyFullCount ; i++) {
			bool isSameFormPos = false;
			for (int j = startI; j < charData.Count; j++) {
				if (charData[j].formationPos == i)
					isSameFormPos = true;
			}
			if (!isSameFormPos)
				return i;
		}
		
		return -1;
	}
	
	public float GetHitRate(CharData data)
	{
		//인원이 줄수록 앞으로 옴
		int frontCount = 0;
		// Counts party members standing at a lower formationPos.
		for (int i = 0; i < charData.Count; i++) {
			if (charData[i].formationPos < data.formationPos)
				frontCount++;
		}
		
		return GameControl.Instance.GetHitRatio(charData.Count, frontCount);
	}
	
	/// <summary>
	/// Checks only the first character's attack and defence items.
	/// </summary>
	public bool IsEquipedItem(ItemData data)
	{
		if (ItemData.IsEqual(data, charData[0].atkItem))
			return true;
		if (ItemData.IsEqual(data, charData[0].defItem))
			return true;
		
		return false;
	}
	public int GetTowerClearNum(string id)
	{
		TowerData tData = GetTowerData(id);
		if (tData != null)
			return tData.towerRecord.towerClearNum;
		
		return 0;
	}
	
	/// <summary>
	/// Sums clear counts over the towers with records; towers never visited add nothing.
	/// </summary>
	public int GetTowerTotalClearNum()
	{
		if (towerData == null)
			towerData = new List<TowerData>();
		
		ObscuredInt total = 0;
		
		for (int i = 0; i < towerData.Count; i++) {
			total += towerData[i].towerRecord.towerClearNum;
		}
		
		return total;
	}
	
	public float GetTowerPlayTime()
	{
		if (towerData == null)
			towerData = new List<TowerData>();
		
		float total = 0f;
		
		for (int i = 0; i < towerData.Count; i++) {
			total += towerData[i].towerRecord.towerPlayTime;
		}
		
		return total;
	}
}
