using UnityEngine;

/// <summary>
/// 게임 전체 기록. totalKillNum0 to 3 count the kills of each grade from punk to devil king.
/// </summary>
[System.Serializable]
public class GameRecord
{
	public int rebornNum;
	public int totalKillNum0;
	public int totalKillNum1;
	public int totalKillNum2;
	public int totalKillNum3;
	
	public int GetAllTimeTotalKillNum()
	{
		return totalKillNum0 + totalKillNum1 + totalKillNum2 + totalKillNum3;
	}
}

/// <summary>
/// 축복 패시브 효과.
/// </summary>
[System.Serializable]
public class BlessingData
{
}

[System.Serializable]
public class UnlockConditionEntity
{
	public UnlockType unlockType;
	public int unlockNum;
}
