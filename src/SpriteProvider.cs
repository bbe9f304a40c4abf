using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 씬에 등록된 스프라이트를 이름으로 찾아준다.
/// </summary>
public class SpriteProvider : MonoBehaviour {
	public List<Sprite> sprites;
	
	public static SpriteProvider Instance;
	
	void Awake () {
		Instance = this;
	}
	
	public Sprite GetSprite(string name)
	{
		return sprites.Find(sprite => sprite.name == name);
	}
}
