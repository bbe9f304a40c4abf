using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 타워 원본 데이터. GameControl이 씬의 목록으로 dict를 채운다.
/// </summary>
[System.Serializable]
public class TowerOriginalData
{
	public static Dictionary<string, TowerOriginalData> dict;
	
	public string id;
}

[System.Serializable]
public class TowerRecord
{
	public int towerClearNum;
	public float towerPlayTime;
}

[System.Serializable]
public class FloorTileData
{
	public FloorTileType tileType;
	public string mobID;
	public int mobNum;
}

[System.Serializable]
public class TowerData
{
	public string id;
	public int currentFloorNum;
	public int playerPos;
	public TowerRecord towerRecord;
	public int maxFloor;
	public int bossDefeatFloor;
	public List<FloorTileData> tileData;
	
	public TowerData()
	{
	}
	
	/// <summary>
	/// A first visit: floor 0, a new record and no tiles yet.
	/// </summary>
	public TowerData(TowerOriginalData original)
	{
		id = original.id;
		towerRecord = new TowerRecord();
		tileData = new List<FloorTileData>();
	}
	
	/// <summary>
	/// 45 tiles, each a swarm of 1 to DCConst.maxMobSwarmNum punks that may appear on this tower
	/// and floor, or empty where none may.
	/// </summary>
	public void BuildNewFloor(int floor)
	{
		currentFloorNum = floor;
		tileData = new List<FloorTileData>();
		for (int i = 0; i < 45; i++) {
			FloorTileData tile = new FloorTileData();
			MobOriginalData mob = MobOriginalData.GetMobData(MobGradeType.Punk, id, floor);
			if (mob != null) {
				tile.tileType = FloorTileType.Mob;
				tile.mobID = mob.id;
				tile.mobNum = Random.Range(1, DCConst.maxMobSwarmNum + 1);
			}
			tileData.Add(tile);
		}
	}
}
