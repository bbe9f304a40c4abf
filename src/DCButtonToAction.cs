using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 버튼을 누르면 ButtonAct가 실행되는 기본 컴포넌트.
/// </summary>
public class DCButtonToAction : MonoBehaviour {
	
	void Start () {
		GetComponent<Button>().onClick.AddListener(ButtonAct);
	}
	
	public virtual void ButtonAct() {
	}
}
