/*
 * Audio channels: background music, sound effects and button sounds of the NGUI interface.
 */
using UnityEngine;

public enum E_D_AUDIO
{
    E_D_AUDIO_BG,
    E_D_AUDIO_EFFECT,
    E_D_AUDIO_NGUIBTN
}
