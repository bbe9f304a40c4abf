using UnityEngine;
using System;

/// <summary>
/// 인게임 세팅 팝업에서 구성되는 정보들.
/// </summary>
[Serializable]
public class DCSettingData
{
	public bool enableSound;
	public bool enableMusic;
	
	public float soundVolume;
	public float musicVolume;
	
	public DCControlType controlType;
}

/// <summary>
/// 환경설정 관리자.
/// </summary>
public class DCSetting : MonoBehaviour {
	
	public DCSettingData data;
	
	//Singleton Instance
	public static DCSetting Instance;

	void Awake () {
		// Each Awake overwrites Instance, so with several objects the last one awakened wins, and
		// Instance stays null until one has awakened.
		Instance = this;
	}
	
}
