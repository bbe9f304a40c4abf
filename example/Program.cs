// The host's part, which Unity plays for the game: builds the start scene in code, as the scene
// file would, and sends the engine's messages to it. It calls no game method that Unity would not.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class StartScene
{
	public static List<GameObject> Build()
	{
		List<GameObject> scene = new List<GameObject>();

		GameObject start = Add(scene, "StartScene");
		start.tag = "StartScene";
		start.AddComponent<DataClass>();
		start.AddComponent<PlayMakerFSM>();
		GameControl gameControl = start.AddComponent<GameControl>();
		gameControl.towerOriginalData = new List<TowerOriginalData> {
			new TowerOriginalData { id = "31" },
			new TowerOriginalData { id = "21" },
		};
		gameControl.charOriginalData = new List<CharOriginalData> {
			new CharOriginalData { id = "warrior", fullName = "Warrior", stat = new CharStat { atk = 12, def = 8, con = 10, spd = 3, hp = 120, spc = ItemType.Sword } },
			new CharOriginalData { id = "archer", fullName = "Archer", stat = new CharStat { atk = 10, def = 5, con = 7, spd = 5, hp = 90, spc = ItemType.Bow } },
		};
		start.AddComponent<DCSetting>().data = new DCSettingData { enableSound = true, enableMusic = true, soundVolume = 1f, musicVolume = 0.8f };
		start.AddComponent<AdManager>();
		start.AddComponent<DCAchievementManager>().achieveEntity = new List<DCAchievementEntity> {
			new DCAchievementEntity { achieveName = "firstKill", identifierGPG = "ACH_FIRST_KILL", goalStep = 1, fireImmediatly = true },
			new DCAchievementEntity { achieveName = "slayer", identifierGPG = "ACH_SLAYER", goalStep = 10, fireImmediatly = true, isStepType = true },
			new DCAchievementEntity { achieveName = "towerMaster", identifierGPG = "ACH_TOWER_MASTER", goalStep = 3 },
		};
		start.AddComponent<SocialManager>();

		GameObject uiAnchor = Add(scene, "UIAnchor");
		uiAnchor.tag = "UIAnchor";
		uiAnchor.AddComponent<RectTransform>();
		GameObject jobInterview = Add(scene, "jobInterview");
		jobInterview.AddComponent<RectTransform>();
		start.AddComponent<GameObjectProvider>().objects = new List<GameObject> { jobInterview };
		start.AddComponent<SpriteProvider>().sprites = new List<Sprite> { new Sprite { name = "gold" }, new Sprite { name = "dia" } };

		AddMob(scene, "slime", MobGradeType.Punk, "(1-5)");
		AddMob(scene, "goblin", MobGradeType.Punk, "31(3-)");
		AddMob(scene, "orc", MobGradeType.Cadre, "31(2),21(5)");
		AddMob(scene, "dragon", MobGradeType.Boss, "(10)");
		AddMob(scene, "lucifer", MobGradeType.DevilKing, "21(20-)");

		GameObject button = Add(scene, "TownButton");
		button.AddComponent<RectTransform>();
		button.AddComponent<Button>();
		button.AddComponent<ButtonToMainEvent>().eventName = "GoTown";

		GameObject cost = Add(scene, "Cost");
		cost.AddComponent<RectTransform>();
		DCCostControl costControl = cost.AddComponent<DCCostControl>();
		costControl.amountText = cost.AddComponent<Text>();
		costControl.shortingLimit = 10000;
		GameObject costIcon = Add(scene, "CostIcon");
		costIcon.AddComponent<RectTransform>();
		costControl.costType = costIcon.AddComponent<Image>();

		return scene;
	}

	public static void Send(List<GameObject> scene, string message)
	{
		foreach (GameObject go in scene)
			go.SendMessage(message);
	}

	private static GameObject Add(List<GameObject> scene, string name)
	{
		GameObject go = new GameObject(name);
		scene.Add(go);
		return go;
	}

	private static void AddMob(List<GameObject> scene, string id, MobGradeType grade, string filter)
	{
		Add(scene, "mob_" + id).AddComponent<MobOriginalDataLoader>().mobData = new MobOriginalData {
			id = id, fullName = id, gradeType = grade, filter = filter, stat = new CharStat { atk = 5, def = 2, hp = 30 },
		};
	}
}

public static class Program
{
	public static void Main()
	{
		List<GameObject> scene = StartScene.Build();
		StartScene.Send(scene, "Awake");
		StartScene.Send(scene, "Start");

		Time.deltaTime = 1f;
		for (int frame = 0; frame < 125; frame++)
			StartScene.Send(scene, "Update");

		scene.Find(go => go.name == "TownButton").GetComponent<Button>().onClick.Invoke();
		StartScene.Send(scene, "OnApplicationQuit");
	}
}
