/*
 * Starts guest login when online. It hides the login button and shows the progress bar with a
 * localized message. It then records LOGIN_METHOD.E_2_GUEST in YLoginMng and in PlayerPrefs, and
 * continues through AfterGettingFriendsInfo. When offline, it only logs a message.
 */
using UnityEngine;

public class YGuestModeLoginBtn : MonoBehaviour {

    /// <summary>
    /// 게스트모드 로그인 버튼 클릭시
    /// </summary>
    public void ClickLoginBtn()
    {
        if (HSingleton<YLoginMng>.I.GetInternetStates())
        {
            HSingleton<YLoginMng>.I.Dont_Show_Login_Button();
            HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive(true);
            HSingletonScene<HFBLoginSceneMng>.I.pProgressBarLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 13);

            HSingleton<YLoginMng>.I.LoginMethod = LOGIN_METHOD.E_2_GUEST;
            // The method is saved before continuing, so a later launch knows the user chose guest
            // mode.
            PlayerPrefs.SetInt("LoginMethod", (int)HSingleton<YLoginMng>.I.LoginMethod);

            HSingleton<YLoginMng>.I.AfterGettingFriendsInfo();
            
        }
        else
        {
            Debug.Log("게스트 모드 실행 했지만 인터넷이 안되 거절");
        }
        
    }
}
