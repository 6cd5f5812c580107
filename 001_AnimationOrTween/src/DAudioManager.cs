using UnityEngine;

/// <summary>
/// HAudioManager라는 개념이 의미가 없는듯.
/// DGameSoundManager를 쓰자.
/// </summary>
public class DAudioManager : MonoBehaviour 
{
    /// <summary>
    /// Both volumes default to 1.
    /// </summary>
    public float fVolumeBG = 1;
    public float fVolumeEffect = 1;

    static DAudioManager m_Instance = null;
	
 	/// <summary>
 	/// Finds the scene instance on first use and caches it. Returns null when no DAudioManager
 	/// exists.
 	/// </summary>
 	public static DAudioManager I
    {
        get
        {
            if(null == m_Instance)
            {
 					 m_Instance = FindObjectOfType(typeof(DAudioManager)) as DAudioManager;
            if(null == m_Instance)
            {

            }
		    }
		
		    return m_Instance;
     
        }
    }
}
