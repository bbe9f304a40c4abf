using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 공통적으로 쓰이는 상수값.
/// </summary>
public class DCConst {
	//리소스 파일들이 위치할 경로
	public const string resourceFileDataPath = "data/";
	
	//암호화에 사용되는 key값들 
	//2개까지 병합가능
	public const string encryptKey1 = "PLACEHD1";
	public const string encryptKey2 = "PLACEHD2";
	
	//사용하는 파일들의 확장명
	public const string fileExtString = ".bytes";
	
	//리소스 데이터가 캐싱되어있을 라이프 카운트.
	public const int resourceLifeCount = 2;		//2개 -> 매직섬 OK
	
	//ML 되살아나는데 시간
	public const int revertSleepTime = 15;
	
	//재도전시 내구도가 추가되는 기본값과 재도전시 투자비.
	public const int rebirthBonusPoint = 10;	//10개 -> 매직섬 OK
	public const int rebirthInvestPoint = 6;	//6개 -> 매직섬 OK
	public const int rebirthHPPoint = 50;		//50개 -> 매직섬 OK;
	
	public const int fullFood = 500;			//500개 -> 매직섬 OK
	
	public const int shopDefaultItemNum = 20;	//20개 -> 매직섬 OK
	public const int mercDefaultCharNum = 6;	//6개 -> 매직섬 OK
	
	/// <summary>
	/// A multiplier, not a percentage: 1.5 adds half again on top of the base value.
	/// </summary>
	public const float spcItemBoost = 1.5f;	//1.5배 
	public const float retreatTime = 1.5f;		//1.5초
	
	public const int defaultSalaryInterval = 60;	//60초 -> 매직섬 OK
	public const int defaultADFreeDiaInterval = 60;	//60초
	public const int partyFullCount = 5;	//5명
	public const int hpUp = 10;	//10HP
	public const int statUp = 3;	//3스탯씩
	public const int rebornLimitLevel = 50;		//50레벨 -> 매직섬 OK
	public const int playerLimitLevel = 100;	//100레벨 -> 매직섬 OK
	public const int shopUpdateInterval = 30;	//30일 -> 매직섬 OK
	public const int mercUpdateInterval = 30;	//30일 -> 매직섬 OK
	public const int defaultBlessingTime = 20;	//20초
	public const int defaultGoldBlessing = 2;
	public const int defaultExpBlessing = 2;
	
	public const float battleTime = 20f;
	public const float powerBoost = 0.3f;	//파워업 퍼센트
	
	public const int defaultFullHealth = 100;
	
	public const int maxMobSwarmNum = 5;	//몹의 최대 출현수 -> 매직섬 OK
	public const float ratePopTime = 300f;	//몹의 출현간격 초단위 -> 매직섬 OK
	public const float mobSkillMinimumInterval = 3f;	//몹의 스킬 사용 최저 간격 -> 매직섬 OK
	
	public const float soundDisableTime = 0.5f;	//사운드 이팩트 사용불가 간격
	public const float loadingTime = 0.5f;	//로딩시간 
	
	/// <summary>
	/// One cap shared by upgrade skills and SPC; spcMaxLevel and skillMaxLevel hold the same 500
	/// and should be kept in step.
	/// </summary>
	public const int otherMaxLevel = 500;	//업그레이드 스킬/SPC 공용 맥스레벨 -> 매직섬 OK
	public const int spcMaxLevel = 500;
	public const int skillMaxLevel = 500;
	
	public const float playerDist = 20f;
	
	public const float versusGameTime = 45f;		//45초 
	
	public const int arcadeGameLeftBall = 3;
	public const int lastBallLeftBall = 1;
	
	public const string androidShopURL = "market://details?id=kr.co.lanvomex.helltower";
	public const string androidShopURL_LITE = "market://details?id=kr.co.lanvomex.helltowerLite";
	
	/// <summary>
	/// Prefix of every billing ID below; if it changes, the IDs in GetBillingId must change with
	/// it.
	/// </summary>
	public static string IOSInappID = "kr.co.lanvomex.hell.";
	
	/// <summary>
	/// Maps leaderboard slot 0 to 3 to its ID. Any other number gives null, so callers must check
	/// before use.
	/// </summary>
	public static string GetLeaderID(int type)
	{
		switch (type)
		{
		case 0: return "LEADERBOARD_ID_1";
		case 1: return "LEADERBOARD_ID_2";
		case 2: return "LEADERBOARD_ID_3";
		case 3: return "LEADERBOARD_ID_4";
		default: return null;
		}
	}
	
	/// <summary>
	/// Uses the same slots 0 to 3 as GetLeaderID but returns the grouped board IDs. Out-of-range
	/// numbers give an empty string, not null.
	/// </summary>
	public static string GetLaderBoardId(int num)
	{
		switch (num)
		{
			case 0: return "grp.HTL_HeroRank";
			case 1: return "grp.HTL_DevilTower";
			case 2: return "grp.HTL_BeastTower";
			case 3: return "grp.HTL_OverloadHellTower";
			default:return string.Empty;
		}
	}
	
	public static int GetLaderBoardNumber(string leaderID)
	{
		switch(leaderID)
		{
			case "grp.HTL_HeroRank": return 0;
			case "grp.HTL_DevilTower":return 1;
			case "grp.HTL_BeastTower":return 2;
			case "grp.HTL_OverloadHellTower":return 3;
			default:			  return 0;
		}
	}
	
	/// <summary>
	/// Store product ID for diamond packs 0 to 5, all sharing the IOSInappID prefix. Unknown
	/// numbers give an empty string, which callers should treat as no product.
	/// </summary>
	public static string GetBillingId(int num)
	{
		switch(num)
		{
			case 0:return "kr.co.lanvomex.hell.dia01";
			case 1:return "kr.co.lanvomex.hell.dia02";
			case 2:return "kr.co.lanvomex.hell.dia03";
			case 3:return "kr.co.lanvomex.hell.dia04";
			case 4:return "kr.co.lanvomex.hell.dia05";
			case 5:return "kr.co.lanvomex.hell.dia06";
			default:return string.Empty;
		}
	}

	public const int maxStat = 40;
	public const int maxLevel = 100;
	
	public const float feverDecreaseSpeed = 0.01f;
	public const float feverDecreasePerNoGoal = 0.1f;
	public const float feverIncPerGoal = 0.075f;
	public const float feverIncPerClean = 0.12f;
	public const float autoSkillDelay = 0.1f;
	
	public const int charDataVersion = 1;
	
	public const int fullDrinkNum = 3;
	
	private static Dictionary<string, int> ff;
}
