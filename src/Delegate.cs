using System.Linq;
using UnityEngine;

//그리드 벡터.
public struct GridVector{
	public int x;
	public int y;
	
	public GridVector(int _x, int _y){
		x = _x; y = _y;
	}
}

/// <summary>
/// 간단한 Action형 델리게이트.
/// </summary>
public struct DCAction{
	/// <summary>
	/// This is a struct, so every copy holds its own handler list; subscribe and invoke on the
	/// stored field, not on a copy.
	/// </summary>
	private event System.Action onAction;
	public event System.Action OnAction 
	{
		add
		{
			//이미 같은 함수가 포함되어있는지 확인하여 없을때만 추가한다.
			if(onAction == null || onAction.GetInvocationList().Contains(value) == false)
				onAction += value;
		}
		remove { onAction -= value; }
	}
	public event System.Action JustAction 
	{
		add
		{
			// Drops every existing handler, leaving only the one just added.
			onAction = null;
			onAction += value;
		}
		remove { onAction -= value; }
	}

	//실행
	public void doAction()
	{
		// With no handlers this does nothing instead of throwing.
		if(onAction != null) onAction();
	}
}

/// <summary>
/// Action형 델리게이트, 1개의 파라미터.
/// </summary>
public struct DCAction<T>{
	private event System.Action<T> onAction;
	public event System.Action<T> OnAction
	{
		add
		{
			//이미 같은 함수가 포함되어있는지 확인하여 없을때만 추가한다.
			if(onAction == null || onAction.GetInvocationList().Contains(value) == false)
				onAction += value;
		}
		remove { onAction -= value; }
	}
	public event System.Action<T> JustAction
	{
		add
		{
			// Same as the untyped version: earlier handlers are discarded.
			onAction = null;
			onAction += value;
		}
		remove { onAction -= value; }
	}

	//실행
	public void doAction(T arg)
	{
		if(onAction != null) onAction(arg);
	}
}

/// <summary>
/// Action형 델리게이트, 2개의 파라미터.
/// </summary>
public struct DCAction<T, U>{
	private event System.Action<T, U> onAction;
	public event System.Action<T, U> OnAction
	{
		add
		{
			//이미 같은 함수가 포함되어있는지 확인하여 없을때만 추가한다.
			if(onAction == null || onAction.GetInvocationList().Contains(value) == false)
				onAction += value;
		}
		remove { onAction -= value; }
	}
	public event System.Action<T, U> JustAction
	{
		add
		{
			onAction = null;
			onAction += value;
		}
		remove { onAction -= value; }
	}

	//실행
	public void doAction(T arg, U arg2)
	{
		if(onAction != null) onAction(arg, arg2);
	}
}
