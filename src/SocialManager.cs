using UnityEngine;
using UnionAssets.FLE;

/// <summary>
/// 구글 플레이 로그인과 리더보드 관리자.
/// </summary>
public class SocialManager : MonoBehaviour {
	private bool isReported = false;
	
	public static SocialManager Instance;
	
	void Awake () {
		Instance = this;
	}
	
	// The sign-in state goes to DCAchievementManager once that manager has started.
	void Update () {
		if (isReported || DCAchievementManager.Instance == null)
			return;
		
		isReported = true;
		DCAchievementManager.Instance.OnSocialIsLoginOK(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED);
	}
	
	public void LoadLeaderboard()
	{
		for (int i = 0; i < 4; i++)
			SA_Singleton<GooglePlayManager>.instance.LoadLeaderBoard(DCConst.GetLeaderID(i));
	}
}
