using UnityEngine;

public class MHomeBackBtn : MonoBehaviour {

    void OnDestroy()
    {

    }
    void OnClick()
    {
        // 어차피 바로 부를거라 붙잡고 있을 필요가 없음.
        HSingleton<HEtcMng>.I.LoadLevelAsync("2_MenuScene");
    }
}
