/// <summary>
/// 게임 전반에서 쓰이는 열거형.
/// </summary>
public enum DCCostType
{
	free,
	notAvailable,
	gold,
	dia,
}

public enum MobGradeType
{
	Punk,
	Cadre,
	Boss,
	DevilKing,
	Interviewer,
}

public enum UnlockType
{
	TotalKillNum,
	TotalRebirthNum,
	TotalTowerClearNum,
	TotalKill_0_Num,
	TotalKill_1_Num,
	TotalKill_2_Num,
	TotalKill_3_Num,
}

public enum FloorTileType
{
	Empty,
	Mob,
}

public enum DCControlType
{
	Touch,
}

public enum MobAttackType
{
	Melee,
}

public enum SkillType
{
	None,
}

/// <summary>
/// A character's spc names one of the weapon types.
/// </summary>
public enum ItemType
{
	Sword,
	Bow,
	Armor,
	Potion,
}

public enum ItemGradeType
{
	Normal,
}

public enum ItemCategory
{
	Weapon,
	Armor,
	Potion,
}

public enum ItemOptionType
{
	Atk,
}
