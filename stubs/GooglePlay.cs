// Stand-in for the Google Play games service (a sign-in service, not rebuilt): its player is
// signed in unless state says otherwise, and each call logs what it was asked.
using UnityEngine;

namespace UnionAssets.FLE
{
	public enum GPConnectionState
	{
		STATE_DISCONNECTED,
		STATE_CONNECTED,
	}

	public static class GooglePlayConnection
	{
		public static GPConnectionState state = GPConnectionState.STATE_CONNECTED;
	}

	public class SA_Singleton<T> where T : new()
	{
		private static T _instance;
		public static T instance
		{
			get
			{
				if (_instance == null)
					_instance = new T();
				return _instance;
			}
		}
	}

	public class GooglePlayManager : SA_Singleton<GooglePlayManager>
	{
		public void UnlockAchievementById(string achievementId)
		{
			Debug.Log("GooglePlayManager.UnlockAchievementById " + achievementId);
		}

		public void incrementAchievementById(string achievementId, int numsteps)
		{
			Debug.Log("GooglePlayManager.incrementAchievementById " + achievementId + " " + numsteps);
		}

		public void LoadLeaderBoard(string leaderboardId)
		{
			Debug.Log("GooglePlayManager.LoadLeaderBoard " + leaderboardId);
		}
	}
}
