/*
 * Resource groups whose numeric name prefix equals their value, from 0 to 4.
 */
using UnityEngine;

public enum E_H_RESOURCELOAD
{

    E_0_COMMON =0,
    E_1_CutScene,
    E_2_FBLoginScene,
    E_3_StageSelectScene,
    E_4_GameScene,
    
}
