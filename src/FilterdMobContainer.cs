using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 한 타워의 한 층에 나올 수 있는 몹들을 등급별로 담아둔다.
/// </summary>
public class FilterdMobContainer
{
	public string towerId;
	public int floorNum;
	
	private Dictionary<MobGradeType, List<MobOriginalData>> mobs = new Dictionary<MobGradeType, List<MobOriginalData>>();
	
	/// <summary>
	/// Takes MakeList's list, so MakeList must have run.
	/// </summary>
	public FilterdMobContainer(string towerId, int floorNum)
	{
		this.towerId = towerId;
		this.floorNum = floorNum;
		
		foreach (MobOriginalData mob in MobOriginalData.list) {
			if (!mob.IsFilterOk(towerId, floorNum))
				continue;
			if (!mobs.ContainsKey(mob.gradeType))
				mobs[mob.gradeType] = new List<MobOriginalData>();
			mobs[mob.gradeType].Add(mob);
		}
	}
	
	/// <summary>
	/// One of this grade at random, or null when none may appear here.
	/// </summary>
	public MobOriginalData GetMobData(MobGradeType grade)
	{
		if (!mobs.ContainsKey(grade))
			return null;
		
		List<MobOriginalData> gradeMobs = mobs[grade];
		return gradeMobs[Random.Range(0, gradeMobs.Count)];
	}
}
