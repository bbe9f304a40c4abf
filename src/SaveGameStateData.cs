/*
 * Converts the live game state (UserData and the tower, town, item, character and record data
 * nested in it) to and from a parallel set of Serializable "Inner" classes that hold plain fields.
 * Each Inner class has a constructor that copies from its live counterpart and wraps nested lists
 * element by element, and a Synchronization method that builds a fresh live object back from the
 * stored fields. Saving starts with new SaveGameUserData(), which reads
 * DataClass.Instance.userData, so that singleton must already be loaded. Loading calls
 * SaveGameUserData.Synchronization(), which returns a new UserData and leaves installing it to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Note . Data to Store.
/// 게임 내에서 쓰이는 모든 데이터 내용물들은 
/// 조작 방지 처리가 된 커스텀 자료형을 써야 한다.
/// </summary>
[System.Serializable()]
public class SaveGameUserData
{
    /// <summary>
    /// Snapshotted into a new dictionary in the constructor, so later flag changes in the live
    /// UserData do not alter an already built save object.
    /// </summary>
    public Dictionary<string, int> flag; // 이벤트 식별자.
    public int GoldNum;
    public int DiaNum;
    public int FoodNum;
    public int HungerDay; // 파티의 식량이 1/3일 때는 1, 0일 때는 2.

    /// <summary>
    /// 현재 주인공 캐릭의 직업.
    /// </summary>
    public string currentJob;

    /// <summary>
    /// 주인공 캐릭의 1레벨당 공격력과 방어력, 체력 보너스.
    /// 주인공 캐릭이 환생할 때마다 기획의 의도에 따라 수치가 증가한다.
    /// </summary>
    public int rebirthAtkBonus;
    public int rebirthDefBonus;
    public int rebirthConBonus;

    /// <summary>
    /// 현재 적용중인 축복 패시브 효과.
    /// </summary>
    public BlessingData blessingNormal;
    /// <summary>
    /// Both blessing fields are assigned directly without an Inner wrapper, unlike the tower,
    /// character and item lists.
    /// </summary>
    public BlessingData blessingSpecial;
    public List<InnerTowerData> towerData;
    public InnerTownData townData;
    public List<InnerCharData> charData; // 내가 보유한 캐릭 데이터. 전투, 파티, 용병 포함.
    public List<InnerItemData> inventory; // 내가 보유한 아이템. 파티에 있는 캐릭이 지닌 아이템은 포함되지 않는다.
    /// <summary>
    /// The list reference itself is assigned in both directions, so the save object, the source
    /// UserData and the restored UserData share one List&lt;string&gt; instance.
    /// </summary>
    public List<string> unlockObjID;
    public InnerGameRecord gameRecord;

    public string playerPos;
    public double lastSalaryTime;
    public double nexSalaryTime;
    public double lastADFreeDiaTime;
    public double nextADFreeDiaTime;

    /// <summary>
    /// Preconditions: DataClass.Instance.userData and its flag, towerData, charData and inventory
    /// must be non-null, because they are read without checks. Synchronization is the side that
    /// tolerates nulls.
    /// </summary>
    public SaveGameUserData()
    {
        UserData org = DataClass.Instance.userData;

        // Conver flag data.
        flag = new Dictionary<string, int>();
        // Keys are copied one at a time into the fresh dictionary, so duplicate keys cannot arise
        // here.
        foreach (string key in org.flag.Keys)
        {
            flag.Add(key, org.flag[key]);
        }
        GoldNum = org.GoldNum;
        DiaNum = org.DiaNum;
        FoodNum = org.FoodNum;
        HungerDay = org.HungerDay;
        currentJob = org.currentJob;
        rebirthAtkBonus = org.rebirthAtkBonus;
        rebirthDefBonus = org.rebirthDefBonus;
        rebirthConBonus = org.rebirthConBonus;
        blessingNormal = org.blessingNormal;
        blessingSpecial = org.blessingSpecial;

        towerData = new List<InnerTowerData>();
        for (int i = 0; i < org.towerData.Count; i++)
        {
            // A null entry in the live list still produces an element: its InnerTowerData
            // constructor returns early and leaves every field at its default.
            towerData.Add(new InnerTowerData(org.towerData[i]));
        }
        // townData and gameRecord are always wrapped. A null source gives an object with default
        // fields rather than a null field.
        townData = new InnerTownData(org.townData);
        charData = new List<InnerCharData>();
        for (int i = 0; i < org.charData.Count; i++)
        {
            charData.Add(new InnerCharData(org.charData[i]));
        }
        inventory = new List<InnerItemData>();
        for (int i = 0; i < org.inventory.Count; i++)
        {
            inventory.Add(new InnerItemData(org.inventory[i]));
        }
        unlockObjID = org.unlockObjID;
        gameRecord = new InnerGameRecord(org.gameRecord);
        playerPos = org.playerPos;
        lastSalaryTime = org.lastSalaryTime;
        nexSalaryTime = org.nexSalaryTime;
        lastADFreeDiaTime = org.lastADFreeDiaTime;
        nextADFreeDiaTime = org.nextADFreeDiaTime;
    }

    /// <summary>
    /// Builds a new UserData from the stored fields. The null checks cover data deserialized from
    /// an older or partial save: a missing list becomes an empty list, and a missing townData or
    /// gameRecord leaves whatever the UserData constructor assigns.
    /// </summary>
    public UserData Synchronization()
    {
        UserData dat = new UserData();
        // Conver flag data.
        if (flag != null)
        {
            foreach (string key in flag.Keys)
            {
                // Flags go through SetFlag rather than by replacing dat.flag, so any handling
                // inside SetFlag applies to each restored key.
                dat.SetFlag(key, flag[key]);
            }
        }
            
        dat.GoldNum = GoldNum;
        dat.DiaNum = DiaNum;
        dat.FoodNum = FoodNum;
        dat.HungerDay = HungerDay;
        dat.currentJob = currentJob;
        dat.rebirthAtkBonus = rebirthAtkBonus;
        dat.rebirthDefBonus = rebirthDefBonus;
        dat.rebirthConBonus = rebirthConBonus;
        dat.blessingNormal = blessingNormal;
        dat.blessingSpecial = blessingSpecial;
        // These log markers track progress through the restore. If a later section throws, the
        // last marker printed shows the last section that completed.
        Debug.Log("blessingSpecial<-------");

        dat.towerData = new List<TowerData>();
        if (towerData != null)
        {
            for (int i = 0; i < towerData.Count; i++)
            {
                dat.towerData.Add(towerData[i].Synchronization());
            }
        }
        Debug.Log("towerData<-------");
        if (townData != null)
        {
            dat.townData = townData.Synchronization();
        }
        dat.charData = new List<CharData>();
        if (charData != null)
        {
            for (int i = 0; i < charData.Count; i++)
            {
                dat.charData.Add(charData[i].Synchronization());
            }
        }
        Debug.Log("charData<-------");

        dat.inventory = new List<ItemData>();
        if (inventory != null)
        {
            for (int i = 0; i < inventory.Count; i++)
            {
                dat.inventory.Add(inventory[i].Synchronization());
            }
        }
        Debug.Log("inventory<-------");

        dat.unlockObjID = unlockObjID;
        if (gameRecord != null)
        {
            dat.gameRecord = gameRecord.Synchronization();
        }
        Debug.Log("gameRecord<-------");

        dat.playerPos = playerPos;
        dat.lastSalaryTime = lastSalaryTime;
        dat.nexSalaryTime = nexSalaryTime;
        dat.lastADFreeDiaTime = lastADFreeDiaTime;
        dat.nextADFreeDiaTime = nextADFreeDiaTime;
        return dat;
    }
}

#region TowerData
/// <summary>
/// Saved form of one tower's progress. Tiles are converted one by one into InnerFloorTileData,
/// while towerRecord is stored as the same object without conversion.
/// </summary>
[System.Serializable()]
public class InnerTowerData
{
    public string id;
    public int currentFloorNum;
    public int playerPos;
    public TowerRecord towerRecord; // Tower에서 발생한 기록.
    public int maxFloor;
    public int bossDefeatFloor;
    public List<InnerFloorTileData> tileData;

    /// <summary>
    /// For SaveGame Serialization
    /// </summary>
    public InnerTowerData(TowerData data)
    {
        // A null TowerData leaves tileData null. Synchronization turns that into an empty tile
        // list, so a restored tower never has a null tileData.
        if (data == null)
            return;
        id = data.id;
        currentFloorNum = data.currentFloorNum;
        playerPos = data.playerPos;
        towerRecord = data.towerRecord;
        maxFloor = data.maxFloor;
        bossDefeatFloor = data.bossDefeatFloor;
        tileData = new List<InnerFloorTileData>();
        // data.tileData must be non-null whenever data is non-null.
        for (int i = 0; i < data.tileData.Count; i++)
        {
            tileData.Add(new InnerFloorTileData(data.tileData[i]));
        }
    }

    /// <summary>
    /// Rebuilds a TowerData with a newly allocated tile list; towerRecord is handed back as the
    /// same reference it was saved with.
    /// </summary>
    public TowerData Synchronization()
    {
        TowerData dat = new TowerData();
        dat.id = id;
        dat.currentFloorNum = currentFloorNum;
        dat.playerPos = playerPos;
        dat.towerRecord = towerRecord;
        dat.maxFloor = maxFloor;
        dat.bossDefeatFloor = bossDefeatFloor;
        dat.tileData = new List<FloorTileData>();
        if (tileData != null)
        {
            for (int i = 0; i < tileData.Count; i++)
            {
                dat.tileData.Add(tileData[i].Synchronization());
            }
        }
        return dat;
    }
}

/// <summary>
/// Per-tile saved state: the tile kind plus the mob id and mob count placed on it.
/// </summary>
[System.Serializable()]
public class InnerFloorTileData
{
    public FloorTileType tileType;
    public string mobID;
    public int mobNum;

    public InnerFloorTileData(FloorTileData data)
    {
        if (data == null)
            return;
        tileType = data.tileType;
        mobID = data.mobID;
        mobNum = data.mobNum;
    }

    public FloorTileData Synchronization()
    {
        FloorTileData dat = new FloorTileData();
        dat.tileType = tileType;
        dat.mobID = mobID;
        dat.mobNum = mobNum;
        return dat;
    }
}
#endregion

#region Town Data
/// <summary>
/// Saved town state: building levels and experience, the shop and mercenary rosters, and their
/// refresh timestamps.
/// </summary>
[System.Serializable()]
public class InnerTownData
{
    public int ShopLevel;
    public int ShopExp;
    public int MercLevel;
    public int MercExp;
    public int TempleLevel;
    public int TempleExp;
    public List<InnerItemData> shopInventory;
    public List<InnerCharData> mercCharData;
    public double lastShopUpdateTime;
    public double nextShopUpdateTime;
    public double lastMercUpdateTime;
    public double nextMercUpdateTime;

    /// <summary>
    /// For SaveGame Serialization
    /// </summary>
    public InnerTownData(TownData data)
    {
        if (data == null)
            return;
        ShopLevel = data.ShopLevel;
        ShopExp = data.ShopExp;
        MercLevel = data.MercLevel;
        MercExp = data.MercExp;
        TempleLevel = data.TempleLevel;
        TempleExp = data.TempleExp;

        shopInventory = new List<InnerItemData>();
        // data.shopInventory and data.mercCharData must both be non-null here; the reverse
        // direction accepts null lists and produces empty ones.
        for (int i = 0; i < data.shopInventory.Count; i++)
        {
            shopInventory.Add(new InnerItemData(data.shopInventory[i]));
        }

        mercCharData = new List<InnerCharData>();
        for (int i = 0; i < data.mercCharData.Count; i++)
        {
            mercCharData.Add(new InnerCharData(data.mercCharData[i]));
        }
        lastShopUpdateTime = data.lastShopUpdateTime;
        nextShopUpdateTime = data.nextShopUpdateTime;
        lastMercUpdateTime = data.lastMercUpdateTime;
        nextMercUpdateTime = data.nextMercUpdateTime;
    }

    /// <summary>
    /// Writes to the lowercase members of TownData (shopLevel and so on), while the constructor
    /// reads the capitalized ones (ShopLevel and so on).
    /// </summary>
    public TownData Synchronization()
    {
        TownData dat = new TownData();
        dat.shopLevel = ShopLevel;
        dat.shopExp = ShopExp;
        dat.mercLevel = MercLevel;
        dat.mercExp = MercExp;
        dat.templeLevel = TempleLevel;
        dat.templeExp = TempleExp;

        dat.shopInventory = new List<ItemData>();
        if (shopInventory != null)
        {
            for (int i = 0; i < shopInventory.Count; i++)
            {
                dat.shopInventory.Add(shopInventory[i].Synchronization());
            }
        }

        dat.mercCharData = new List<CharData>();
        if (mercCharData != null)
        {
            for (int i = 0; i < mercCharData.Count; i++)
            {
                dat.mercCharData.Add(mercCharData[i].Synchronization());
            }
        }
        dat.lastShopUpdateTime = lastShopUpdateTime;
        dat.nextShopUpdateTime = nextShopUpdateTime;
        dat.lastMercUpdateTime = lastMercUpdateTime;
        dat.nextMercUpdateTime = nextMercUpdateTime;
        return dat;
    }
}


#endregion

#region Item Data
/// <summary>
/// Saved form of one item. The sprite is kept only as an asset path through InnerSSprite, and
/// options are converted one by one.
/// </summary>
[System.Serializable()]
public class InnerItemData
{
    public string id;
    public string instanceId;
    public InnerSSprite itemSprite;
    public string itemName;
    public ItemType itemType;
    public ItemGradeType gradeType;
    public int val;
    public int overlapCount;
    public List<InnerItemOptionData> optionList;

    /// <summary>
    /// For SaveGame Serialization
    /// </summary>
    public InnerItemData(ItemData data)
    {
        if (data == null)
            return;
        id = data.id;
        instanceId = data.instanceId;
        // The sprite is always wrapped. A null source sprite gives an InnerSSprite with a null
        // path, and Synchronization then returns new SSprite(null) rather than a null sprite.
        itemSprite = new InnerSSprite(data.itemSprite);
        itemName = data.itemName;
        itemType = data.itemType;
        gradeType = data.gradeType;
        val = data.val;
        overlapCount = data.overlapCount;

        optionList = new List<InnerItemOptionData>();
        // data.optionList must be non-null whenever data is non-null.
        for (int i = 0; i < data.optionList.Count; i++)
        {
            optionList.Add(new InnerItemOptionData(data.optionList[i]));
        }
    }

    public ItemData Synchronization()
    {
        ItemData dat = new ItemData();
        dat.id = id;
        dat.instanceId = instanceId;
        // itemSprite is null only when the saved data lacked it; in that case dat.itemSprite keeps
        // whatever default ItemData assigns.
        if (itemSprite != null)
        {
            dat.itemSprite = itemSprite.Synchronization();
        }
        dat.itemName = itemName;
        dat.itemType = itemType;
        dat.gradeType = gradeType;
        dat.val = val;
        dat.overlapCount = overlapCount;
        dat.optionList = new List<ItemOptionData>();
        if (optionList != null)
        {
            for (int i = 0; i < optionList.Count; i++)
            {
                dat.optionList.Add(optionList[i].Synchronization());
            }
        }
        return dat;
    }
}

/// <summary>
/// Only the asset path is stored. The sprite object is rebuilt from that path by the SSprite
/// constructor during Synchronization.
/// </summary>
[System.Serializable()]
public class InnerSSprite
{
    public string spriteAssetPath;

    public InnerSSprite(SSprite data)
    {
        if (data == null)
            return;
        spriteAssetPath = data.spriteAssetPath;
    }

    /// <summary>
    /// Returns a new SSprite on every call, even when spriteAssetPath is null.
    /// </summary>
    public SSprite Synchronization()
    {
        return new SSprite(spriteAssetPath);
    }
}

[System.Serializable()]
public class InnerItemOptionData
{
    public ItemOptionType optionType;
    public float val;

    /// <summary>
    /// Copies the option type and value. Synchronization passes them back through the
    /// ItemOptionData(type, value) constructor instead of setting fields.
    /// </summary>
    public InnerItemOptionData(ItemOptionData data)
    {
        if (data == null)
            return;
        optionType = data.optionType;
        val = data.val;
    }

    public ItemOptionData Synchronization()
    {
        return new ItemOptionData(optionType, val);
    }
}
#endregion

#region Game Record
/// <summary>
/// Saved lifetime counters: the rebirth count and four separate kill totals, copied field for field
/// in both directions.
/// </summary>
[System.Serializable()]
public class InnerGameRecord
{
    public int rebornNum;
    public int totalKillNum0;
    public int totalKillNum1;
    public int totalKillNum2;
    public int totalKillNum3;

    /// <summary>
    /// For SaveGame Serialization
    /// </summary>
    public InnerGameRecord(GameRecord data)
    {
        if (data == null)
            return;
        rebornNum = data.rebornNum;
        totalKillNum0 = data.totalKillNum0;
        totalKillNum1 = data.totalKillNum1;
        totalKillNum2 = data.totalKillNum2;
        totalKillNum3 = data.totalKillNum3;
    }

    public GameRecord Synchronization()
    {
        GameRecord dat = new GameRecord();
        dat.rebornNum = rebornNum;
        dat.totalKillNum0 = totalKillNum0;
        dat.totalKillNum1 = totalKillNum1;
        dat.totalKillNum2 = totalKillNum2;
        dat.totalKillNum3 = totalKillNum3;
        return dat;
    }
}
#endregion

#region Character Data

/// <summary>
/// Saved form of one character, used for the player's roster and for the town's mercenaries.
/// Equipped items are nested InnerItemData objects, and the weapon and armor ids are also kept as
/// strings.
/// </summary>
[System.Serializable()]
public class InnerCharData
{
    public string id;
    public string instanceId; // ObscuredString 형은 어짜피 문자열이므로 리스트 항목으로 선언 가능.
    public string fullName;
    public InnerItemData atkItem; // 무기 아이템
    public InnerItemData defItem; // 방어구 아이템
    public InnerCharStat stat;
    public bool isHired;
    public int Level;
    public int Exp;
    public int CurrentHp;
    public int formationPos;
    public string weaponItem; //weaponId
    public string armorItem; // armorId

    /// <summary>
    /// For SaveGame Serialization
    /// </summary>
    public InnerCharData(CharData data)
    {
        if (data == null)
            return;
        id = data.id;
        instanceId = data.instanceId;
        fullName = data.fullName;
        // stat is always wrapped, even when null. An empty item slot is saved as null and stays empty.
        atkItem = data.atkItem == null ? null : new InnerItemData(data.atkItem);
        defItem = data.defItem == null ? null : new InnerItemData(data.defItem);
        stat = new InnerCharStat(data.stat);
        isHired = data.isHired;
        Level = data.Level;
        Exp = data.Exp;
        CurrentHp = data.CurrentHp;
        formationPos = data.formationPos;
        weaponItem = data.weaponItem; //weaponId
        armorItem = data.armorItem; //armorId
    }

    public CharData Synchronization()
    {
        CharData dat = new CharData();
        dat.id = id;
        dat.instanceId = instanceId;
        dat.fullName = fullName;
        // Null item slots stay unset, so an empty slot saved as null restores as an empty slot.
        if (atkItem != null)
        {
            dat.atkItem = atkItem.Synchronization();
        }
        if (defItem != null)
        {
            dat.defItem = defItem.Synchronization();
        }
        // Because the constructor always wraps stat, a null here only comes from deserialized data
        // that lacked it. In that case dat.stat keeps the CharData default.
        if (stat != null)
        {
            dat.stat = stat.Synchronization();
        }
        dat.isHired = isHired;
        dat.Level = Level;
        dat.Exp = Exp;
        dat.CurrentHp = CurrentHp;
        dat.formationPos = formationPos;
        dat.weaponItem = weaponItem; //weaponId
        dat.armorItem = armorItem; //armorId
        return dat;
    }
}

/// <summary>
/// Saved character or mob stats. hp is the full-health value, while the current value is kept
/// separately in InnerCharData.CurrentHp.
/// </summary>
[System.Serializable()]
public class InnerCharStat
{
    public int atk;
    public int def;
    public int con;
    public int conlv;
    public int spd;
    public int loyalty;

    // character & mob use this value. Current hp를 저장하는 값이 아닌, 풀피 값.
    public int hp;
    public ItemType spc; // "spc" means special. 특화된 무기 카테고리.
    public SkillType skill;

    /// <summary>
    /// For SaveGame Serialization
    /// </summary>
    public InnerCharStat(CharStat data)
    {
        // A null CharStat gives all-zero numbers and default enum values. A character saved that
        // way comes back with a CharStat of zeros, not a null stat.
        if (data == null)
            return;
        atk = data.atk;
        def = data.def;
        con = data.con;
        conlv = data.conlv;
        spd = data.spd;
        loyalty = data.loyalty;
        hp = data.hp;
        spc = data.spc;
        skill = data.skill;
    }

    public CharStat Synchronization()
    {
        CharStat dat = new CharStat();
        dat.atk = atk;
        dat.def = def;
        dat.con = con;
        dat.conlv = conlv;
        dat.spd = spd;
        dat.loyalty = loyalty;
        dat.hp = hp;
        dat.spc = spc;
        dat.skill = skill;
        return dat;
    }
}
#endregion
