// Stand-in for NGUI's UIButtonColor: keeps the button's shown state (no colours are drawn here).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Disabled,
	}

	public State state = State.Normal;

	public void SetState(State eState, bool bImmediate)
	{
		state = eState;
	}
}
