using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 씬에 등록된 오브젝트를 이름으로 찾아준다.
/// </summary>
public class GameObjectProvider : MonoBehaviour {
	public List<GameObject> objects;
	
	public static GameObjectProvider Instance;
	
	void Awake () {
		Instance = this;
	}
	
	public GameObject GetObject(string name)
	{
		return objects.Find(obj => obj.name == name);
	}
}
