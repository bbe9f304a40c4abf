using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemData
{
	public string id;
	public string instanceId;
	public SSprite itemSprite;
	public string itemName;
	public ItemType itemType;
	public ItemGradeType gradeType;
	public int val;
	public int overlapCount;
	public List<ItemOptionData> optionList;
	
	public static ItemCategory WhichCategory(ItemData item)
	{
		switch(item.itemType) {
			case ItemType.Sword:
			case ItemType.Bow:
				return ItemCategory.Weapon;
			case ItemType.Armor:
				return ItemCategory.Armor;
			default:
				return ItemCategory.Potion;
		}
	}
	
	/// <summary>
	/// The same item instance; false when either is null.
	/// </summary>
	public static bool IsEqual(ItemData a, ItemData b)
	{
		if (a == null || b == null)
			return false;
		return a.instanceId == b.instanceId;
	}
}

[System.Serializable]
public class ItemOptionData
{
	public ItemOptionType optionType;
	public float val;
	
	public ItemOptionData(ItemOptionType optionType, float val)
	{
		this.optionType = optionType;
		this.val = val;
	}
}

/// <summary>
/// A sprite kept by its asset path.
/// </summary>
[System.Serializable]
public class SSprite
{
	public string spriteAssetPath;
	
	public SSprite(string path)
	{
		spriteAssetPath = path;
	}
}
