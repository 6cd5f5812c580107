/*
 * Abstract state with Enter, Execute given frame time, Exit, and a previous-state link.
 */
using UnityEngine;
[System.Serializable]
public abstract class HState : MonoBehaviour {
    public HState PreScene;
    public abstract void Enter();
    public abstract void Execute(float fDt);
    public abstract void Exit();
    public abstract string GetClassName();
}
