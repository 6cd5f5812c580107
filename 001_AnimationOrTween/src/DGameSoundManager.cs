/*
 * Keeps static handles to the scene's BGM object and to every child of this object as a sound
 * effect. Effects play by toggling their objects; background music plays by loading a clip into
 * the BGM object's AudioSource and reactivating it. All methods are static and read the fields set
 * in Awake, so they work only after that Awake has run.
 */
using UnityEngine;

public class DGameSoundManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by child order, so sound enum value or int n plays the child at position n.
    /// </summary>
    public static GameObject[ ] soundGame;
    public static GameObject BGM = null;
    void Awake()
    {
        // Looked up by object name; GameObject.Find does not find inactive objects.
        BGM = GameObject.Find("SoundBGM");

        soundGame = new GameObject[transform.childCount];

        for (int s = 0; s < transform.childCount; ++s )
        {
            soundGame[ s ] = transform.GetChild( s ).gameObject;
        }
    }

    // Update is called once per frame
    void Update () {
	
	}

    public static void PlaySound(E_D_SOUND_GAME sound)
    {
        // 겹치는 효과음
        if (soundGame[(int)sound].activeSelf)
        {
            // Switching an active sound off first makes every call an off-to-on change, so a sound
            // still active is re-enabled instead of the call doing nothing.
            soundGame[(int)sound].SetActive(false);
        }
        soundGame[(int)sound].SetActive(true);
    }

    public static void PlaySound( int sound )
    {
        // 겹치는 효과음
        if( soundGame[ sound ].activeSelf )
        {
            soundGame[ sound ].SetActive( false );
        }
        soundGame[ sound ].SetActive( true );
    }

    public static void PlayBgm( E_D_BGM_GAME bgm , bool bIsLoop )
    {
        //파면 즉시 play상태 취소
        if (BGM.activeSelf)
        {
            BGM.SetActive(false);
        }

        // An enum value without a case keeps the previously loaded clip, and a missing resource
        // path leaves the clip null through the as cast.
        switch( bgm )
        {
            case E_D_BGM_GAME.E_D_THEME1:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("4_GameScene/5_Sounds/BGMs/GameScene_Theme1", typeof(AudioClip)) as AudioClip;
                break;

            case E_D_BGM_GAME.E_D_THEME2:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("4_GameScene/5_Sounds/BGMs/GameScene_Theme2", typeof(AudioClip)) as AudioClip;
                break;

            case E_D_BGM_GAME.E_D_THEME3:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("4_GameScene/5_Sounds/BGMs/GameScene_Theme3", typeof(AudioClip)) as AudioClip;
                break;

            case E_D_BGM_GAME.E_D_THEME4:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("4_GameScene/5_Sounds/BGMs/GameScene_Theme4", typeof(AudioClip)) as AudioClip;
                break;

            case E_D_BGM_GAME.E_D_THEME5:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("4_GameScene/5_Sounds/BGMs/GameScene_Theme5", typeof(AudioClip)) as AudioClip;
                break;

            case E_D_BGM_GAME.E_D_THEME6:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("4_GameScene/5_Sounds/BGMs/GameScene_Theme6", typeof(AudioClip)) as AudioClip;
                break;

            case E_D_BGM_GAME.E_D_STAGECLEAR:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("1_CutScene/5_Sounds/BGMs/ResultScene_ClearBGM", typeof(AudioClip)) as AudioClip;
                break;

            case E_D_BGM_GAME.E_D_STAGEFAIL:
                    BGM.GetComponent<AudioSource>().clip = Resources.Load("1_CutScene/5_Sounds/BGMs/ResultScene_FailBGM", typeof(AudioClip)) as AudioClip;
                break;

        }
        // With playOnAwake set, the AudioSource starts when SetActive(true) enables the object,
        // which is why the object was switched off above.
        BGM.GetComponent<AudioSource>().playOnAwake = true;
        BGM.GetComponent<AudioSource>().loop = bIsLoop;
        BGM.SetActive(true);
    }

    public static void StopBgm()
    {
        if ( BGM.activeSelf )
            BGM.SetActive(false);
    }

    public static void PauseBgm()
    {
        if ( BGM.activeSelf )
            BGM.GetComponent<AudioSource>().Pause();
    }

    public static void ResumeBgm()
    {
        if ( BGM.activeSelf )
            BGM.GetComponent<AudioSource>().Play();
    }
}
