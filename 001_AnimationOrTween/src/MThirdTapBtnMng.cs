/*
 * Relays sixteen icon click events to the third tutorial state. On each call it looks that state
 * up as the component on the manager's SceneList entry 2. The handlers only forward the click; the
 * state decides whether it counts.
 */
using UnityEngine;

public class MThirdTapBtnMng : MonoBehaviour
{
    #region [Event]
    /// <summary>
    /// Handler numbers start at 0 while the state's start at 1, so Btn0 calls OnClick_Btn1 and so
    /// on, up to Btn15 calling OnClick_Btn16.
    /// </summary>
    private void OnClick_Btn0()
    {
        // SceneList must hold at least three entries and entry 2 must carry
        // MTutorialThirdTapState; otherwise the index or the call on a null GetComponent result
        // throws.
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn1();
    }
    private void OnClick_Btn1()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn2();
    }
    private void OnClick_Btn2()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn3();
    }
    private void OnClick_Btn3()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn4();
    }
    private void OnClick_Btn4()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn5();
    }
    private void OnClick_Btn5()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn6();
    }
    private void OnClick_Btn6()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn7();
    }
    private void OnClick_Btn7()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn8();
    }
    private void OnClick_Btn8()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn9();
    }
    private void OnClick_Btn9()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn10();
    }
    private void OnClick_Btn10()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn11();
    }
    private void OnClick_Btn11()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn12();
    }
    private void OnClick_Btn12()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn13();
    }
    private void OnClick_Btn13()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn14();
    }
    private void OnClick_Btn14()
    {
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn15();
    }
    private void OnClick_Btn15()
    {
        // This is the last slot, and the state ignores it unless nGetTowers reaches 16, because
        // OnClick_Btn16 requires that many unlocked towers.
        HSingletonScene<MTutorialUIStateMng>.I.SceneList[2].GetComponent<MTutorialThirdTapState>().OnClick_Btn16();
    }
    #endregion
}
