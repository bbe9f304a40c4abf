/*
 * Button action that sends its configured eventName to GameControl's state machine when pressed.
 */
using UnityEngine;

public class ButtonToMainEvent : DCButtonToAction {
	public string eventName;
	
	public override void ButtonAct() {
		GameControl.Instance.fsm.SendEvent(eventName);
	}
}
