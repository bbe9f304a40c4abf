using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CharStat
{
	public int atk;
	public int def;
	public int con;
	public int conlv;
	public int spd;
	public int loyalty;
	public int hp;
	public ItemType spc;
	public SkillType skill;
}

/// <summary>
/// 캐릭터 원본 데이터. GameControl이 씬의 목록으로 dict를 채운다.
/// </summary>
[System.Serializable]
public class CharOriginalData
{
	public static Dictionary<string, CharOriginalData> dict;
	
	public string id;
	public string fullName;
	public CharStat stat;
}

[System.Serializable]
public class CharData
{
	public string id;
	public string instanceId;
	public string fullName;
	public ItemData atkItem;
	public ItemData defItem;
	public CharStat stat;
	/// <summary>
	/// stat with the equipped items added, made by UpdateFinalStat.
	/// </summary>
	public CharStat finalStat;
	public bool isHired;
	public int Level;
	public int Exp;
	public int CurrentHp;
	public int formationPos;
	public string weaponItem;
	public string armorItem;
	
	public CharData()
	{
	}
	
	/// <summary>
	/// stat is a copy, so raising it leaves the original as it is.
	/// </summary>
	public CharData(CharOriginalData original, int formationPos, int level, bool isHired)
	{
		id = original.id;
		fullName = original.fullName;
		stat = new InnerCharStat(original.stat).Synchronization();
		this.formationPos = formationPos;
		Level = level;
		this.isHired = isHired;
		UpdateFinalStat();
	}
	
	/// <summary>
	/// The weapon's val adds to atk, times DCConst.spcItemBoost when it is of the stat's spc type,
	/// and the armour's val to def.
	/// </summary>
	public void UpdateFinalStat()
	{
		finalStat = new InnerCharStat(stat).Synchronization();
		if (atkItem != null)
			finalStat.atk += (atkItem.itemType == stat.spc) ? (int)(atkItem.val * DCConst.spcItemBoost) : atkItem.val;
		if (defItem != null)
			finalStat.def += defItem.val;
	}
}
