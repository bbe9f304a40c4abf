/*
 * Tracks achievements as serializable entities. At Start, it merges saved progress from the
 * "achievement" file into the list set on the component. Entities count steps with Increase and
 * hand finished ones to the manager's static Instance by name. The manager then unlocks or
 * increments them on Google Play Games and saves by writing the cached file. Step counting and
 * firing both do nothing unless Google Play is connected, and the manager's firing also does
 * nothing in the editor.
 */
using UnityEngine;
using System.Collections.Generic;
using UnionAssets.FLE;


[System.Serializable]
public class DCAchievementEntity
{
	public string achieveName;
	public string identifierGC;
	public string identifierGPG;
	public string chainedAcheveGC;
	public string chainedAcheveGPG;
	
	public bool isComplete;
	public bool isHidden;
	
	public int goalStep;
	public int currentStep;
	
	public bool fireImmediatly;
	
	public bool isStepType;
	
	public void ResetStep()
	{
		currentStep = 0;
	}
	
	/// <summary>
	/// True once the goal is reached while the achievement is neither marked complete nor hidden.
	/// </summary>
	public bool IsNewlyComplete() 
	{
		if (currentStep >= goalStep && !isComplete && !isHidden)
			return true;
		return false;
		
	}
	
	public void Increase(int num)
	{
		if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			return;
		}

		
		// goalStep -1 lets steps always grow. For example, with goal 3 and step 2, Increase(1)
		// makes step 3, which reaches 3 and fires.
		if (goalStep == -1 || currentStep < goalStep) {
			if (!isHidden && !isComplete) {
				currentStep += num;
				if (currentStep >= goalStep)
					FireAchievement();	
			}
		}
	}
	
	/// <summary>
	/// Only forwards by name. The manager still requires fireImmediatly or the ignore flag before
	/// reporting.
	/// </summary>
	public void FireAchievement()
	{
		if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			return;
		}

		
		if (IsNewlyComplete()) {
			DCAchievementManager.Instance.FireAchievement(achieveName);
		}
	}
}


public class DCAchievementManager : MonoBehaviour {
	bool isReaded  = false;
	
	public List<DCAchievementEntity> achieveEntity;
	
	public static DCAchievementManager Instance;

	// Use this for initialization
	void Start () {
		Instance = this;
		Debug.Log("load DCAchievementManager");
		
		GetAchiveListData();
	}
	
	public void OnSocialIsLoginOK(bool isLogin)
	{
		Debug.Log("OnSocialIsLoginOK : " + isLogin);

		if (isLogin)
		{
			SocialManager.Instance.LoadLeaderboard();
		}
	}
	
	public List<DCAchievementEntity> GetAchiveListData()
	{
		// The as-cast yields null when the read result is not an achievement list, which leaves
		// the defaults in place.
		List<DCAchievementEntity> tempAchieveEntity = DCFileManager.readFileBody("achievement") as List<DCAchievementEntity>;
		
		if (tempAchieveEntity != null)
		{
			foreach (DCAchievementEntity ae in tempAchieveEntity)
			{
				Debug.Log("ae.achieveName : " + ae.achieveName);
				// Only progress fields are copied onto the entry with the same name. Ids, goals
				// and flags keep the component's values, and saved names with no match are
				// dropped.
				DCAchievementEntity ent = GetAchieveEntityByName(ae.achieveName);
				if (ent != null) {
					ent.isComplete = ae.isComplete;
					ent.isHidden = ae.isHidden;
					ent.currentStep = ae.currentStep;
				}
			}
			
			// Both branches cache the live list under "achievement" so SaveAchiveListData writes
			// current progress.
			DCFileManager.InsertFileDataToCache("achievement", new DCFileData("achieve", achieveEntity));
			
			return achieveEntity;
		}
		DCFileManager.InsertFileDataToCache("achievement", new DCFileData("achieve", achieveEntity));
		
		return achieveEntity;
	}
	
	public void SaveAchiveListData()
	{
		DCFileManager.writeCacheFile("achievement");
	}
	
	/// <summary>
	/// Matches either platform id and saves after every call, even when nothing matched.
	/// </summary>
	void UnlockAchievement(string id)
	{
		foreach (DCAchievementEntity ae in achieveEntity) {
			if (ae.identifierGC == id || ae.identifierGPG == id) {
				ae.isComplete = true;
			}
		}
		SaveAchiveListData();
	}
	
	void RevealAchievement(string id)
	{
		foreach (DCAchievementEntity ae in achieveEntity) {
			if (ae.identifierGC == id || ae.identifierGPG == id) {
				ae.isHidden = false;
			}
		}
		SaveAchiveListData();
	}
	
	public void ResetAchieveStep(string id)
	{
		foreach (DCAchievementEntity ae in achieveEntity) {
			if (ae.identifierGC == id || ae.identifierGPG == id) {
				ae.ResetStep();
			}
		}
	}
	
	public void InitAchieveStep()
	{
		foreach (DCAchievementEntity ae in achieveEntity) {
			ae.ResetStep();
		}
	}
	
	public DCAchievementEntity GetAchieveEntityByName(string name)
	{
		foreach (DCAchievementEntity ae in achieveEntity) {
			if (ae.achieveName == name) {
				return ae;
			}
		}
		return null;
	}
	
	public DCAchievementEntity GetAchieveEntity(string id)
	{
		foreach (DCAchievementEntity ae in achieveEntity) {
			if (ae.identifierGC == id || ae.identifierGPG == id) {
				return ae;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Tries every entity, in list order, with the same flag.
	/// </summary>
	public void FireAchievement(bool ignoreImmediatlyFlag = false)
	{
		foreach (DCAchievementEntity ae in achieveEntity) {
			FireAchievement(ae.achieveName, ignoreImmediatlyFlag);
		}
	}
	
	/// <summary>
	/// Fires the achievement.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="ignoreImmediatlyFlag">를 쓰면, immediately가 아닌 경우에도 업적을 인식함.</param>
	public void FireAchievement(string name, bool ignoreImmediatlyFlag = false)
	{
		if (Application.isEditor)
			return;
		
		DCAchievementEntity ent = GetAchieveEntityByName(name);
		if (ent == null)
			return;
		if (ent.IsNewlyComplete())
		{
			// Without the ignore flag, only entities marked fireImmediatly are reported. Others
			// wait for a call with the flag set.
			if (ignoreImmediatlyFlag || ent.fireImmediatly == true)
			{
				// Step-type achievements reset the local count and send one increment without
				// being marked complete, so they can fire again when the goal is reached again.
				if (ent.isStepType == true) {
					ent.ResetStep();
					SA_Singleton<GooglePlayManager>.instance.incrementAchievementById(ent.identifierGPG, 1);
				}
				else {
					SA_Singleton<GooglePlayManager>.instance.UnlockAchievementById(ent.identifierGPG);
					ent.isComplete = true;
					SaveAchiveListData();
				}
				
			}
		}
	}
}
