/*
 * Counts down two game-time values while the timer is on, scaled by an integer game speed, and
 * turns the timer off once the default time reaches zero. Pause stops the countdown and the music
 * and saves the speed before zeroing it. Resume restores both.
 */
using UnityEngine;

public class DGameTimer : MonoBehaviour 
{
	public double DefaultGameTime = 999999;
    public double dFlowTime = 999999;
	public bool m_bIsTimerOn = false;
    public bool m_bIsTimerPause = false;
    public int nGameSpeed = 1;
    public int nSaveGameSpeed = 0;

    static DGameTimer m_Instance = null;

    public static DGameTimer I
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(DGameTimer)) as DGameTimer;
                if (null == m_Instance)
                {
                    
                }
            }

            return m_Instance;
        }
    }
	
	// Use this for initialization
	void Start () 
    {	
		m_bIsTimerOn = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (m_bIsTimerPause)
            return;

		// Each counter drops by deltaTime times nGameSpeed, so speed 2 over 0.5 seconds removes 1.
		if(m_bIsTimerOn)
        {
            DefaultGameTime -= Time.deltaTime*nGameSpeed;
            dFlowTime -= Time.deltaTime * nGameSpeed;
        }       

        if (DefaultGameTime <= 0)
        {
            m_bIsTimerOn = false;
        }
	}

	public void GameTimerOn()
	{
		m_bIsTimerOn = true;
	}

    public void Pause()
    {
        if (m_bIsTimerPause == false)
        {
            m_bIsTimerPause = true;

            DGameSoundManager.PauseBgm();            

            //현재 gamespeed가 0이 아닐때만 저장 : 0 일경우 resume 시에 4배속으로 진행되버림
            if (nGameSpeed != 0)
                nSaveGameSpeed = nGameSpeed;

            nGameSpeed = 0;
        }
    }

    public void Resume()
    {
        if (m_bIsTimerPause == true)
        {
            m_bIsTimerPause = false;
            // If Pause ran while the speed was already 0, this restores the earlier nonzero value
            // kept in nSaveGameSpeed.
            nGameSpeed = nSaveGameSpeed;

            DGameSoundManager.ResumeBgm();            
        }
    }
}
