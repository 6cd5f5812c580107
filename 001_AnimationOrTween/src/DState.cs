/*
 * Abstract tower state: the controller calls Enter on switching in, Execute each frame and Exit on
 * leaving.
 */
using UnityEngine;

[System.Serializable]
public abstract class DState : MonoBehaviour
{
	public DState PreScene;
	
	public abstract void Enter();
	public abstract void Execute(float fDt);
	public abstract void Exit();
	public abstract string ClassName();
}
