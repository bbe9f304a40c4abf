using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 게임 진행 관리자. 메인 FSM과 원본 데이터를 쥐고 있다.
/// </summary>
public class GameControl : MonoBehaviour {
	public PlayMakerFSM fsm;
	
	public List<TowerOriginalData> towerOriginalData;
	public List<CharOriginalData> charOriginalData;
	
	public static GameControl Instance;
	
	void Awake () {
		Instance = this;
		fsm = GetComponent<PlayMakerFSM>();
	}
	
	// Every MobOriginalDataLoader has run its Awake by now.
	void Start () {
		MobOriginalData.MakeList();
		
		TowerOriginalData.dict = new Dictionary<string, TowerOriginalData>();
		foreach (TowerOriginalData tower in towerOriginalData)
			TowerOriginalData.dict[tower.id] = tower;
		
		CharOriginalData.dict = new Dictionary<string, CharOriginalData>();
		foreach (CharOriginalData character in charOriginalData)
			CharOriginalData.dict[character.id] = character;
	}
	
	/// <summary>
	/// Front ranks are hit most: of count members, the one with front members ahead gets
	/// (count - front) / (1 + 2 + ... + count), so a party's ratios add up to 1.
	/// </summary>
	public float GetHitRatio(int count, int front)
	{
		return (count - front) / (count * (count + 1) / 2f);
	}
}
