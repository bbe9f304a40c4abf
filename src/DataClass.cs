using UnityEngine;

/// <summary>
/// 유저 데이터 관리자. 시작할 때 저장된 게임을 불러오고, 종료할 때 저장한다.
/// </summary>
public class DataClass : MonoBehaviour {
	public const string saveFileName = "userdata";
	
	public UserData userData;
	
	public static DataClass Instance;
	
	void Awake () {
		Instance = this;
		
		SaveGameUserData saveData = DCFileManager.readFileBody(saveFileName) as SaveGameUserData;
		if (saveData != null) {
			Debug.Log("load saved game");
			userData = saveData.Synchronization();
		}
		else {
			Debug.Log("new game");
			userData = new UserData();
		}
	}
	
	void OnApplicationQuit () {
		DCFileManager.InsertFileDataToCache(saveFileName, new DCFileData("savegame", new SaveGameUserData()));
		DCFileManager.writeCacheFile(saveFileName);
		Debug.Log("game saved");
	}
}
