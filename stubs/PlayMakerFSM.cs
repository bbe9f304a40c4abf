// Stand-in for the PlayMaker visual-scripting runtime, which is not rebuilt: an FSM only logs the
// events it is sent.
using UnityEngine;

namespace HutongGames.PlayMaker {}

public class PlayMakerFSM : MonoBehaviour
{
	public void SendEvent(string eventName)
	{
		Debug.Log("PlayMakerFSM.SendEvent " + eventName);
	}
}
