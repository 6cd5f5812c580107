/*
 * Button whose sprite and action depend on the login method. Under E_1_FACEBOOK it shows
 * LMAchieveBTN and opens MPrisePopupPrefab; under E_2_GUEST it shows LMFacebookBTN and opens
 * YCheckingBind. Under E_0_NONE it only writes a debug log, and any other value changes nothing.
 */
using UnityEngine;

public class MPriseBtn : MonoBehaviour
{
    public UnityEngine.Animation Touch_Anim = null;
    public UISprite OptionSprite = null;
    
	// Use this for initialization
	void Start ()
    {
        switch (HSingleton<YLoginMng>.I.LoginMethod)
        {
            case LOGIN_METHOD.E_1_FACEBOOK:
                OptionSprite.spriteName = "LMAchieveBTN";
                break;
            case LOGIN_METHOD.E_2_GUEST:
                OptionSprite.spriteName = "LMFacebookBTN";
                break;
            case LOGIN_METHOD.E_0_NONE:
                Debug.Log("왜 일로 들어오지? ㅋㅋ 넌 들어오면 안되!");
                break;
        }
	}	

    void OnClick()
    {
        Touch_Anim.Play("MButton_Click");

        // The click repeats the Start switch, so it follows the login method at click time, not at
        // creation.
        switch (HSingleton<YLoginMng>.I.LoginMethod)
        {
            case LOGIN_METHOD.E_1_FACEBOOK:
                HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", 
                    E_H_RESOURCELOAD.E_3_StageSelectScene,
                    "MPrisePopupPrefab");
                break;
            case LOGIN_METHOD.E_2_GUEST:
                HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", 
                    E_H_RESOURCELOAD.E_3_StageSelectScene,
                    "YCheckingBind");
                break;
            case LOGIN_METHOD.E_0_NONE:
                Debug.Log("E_O_NONE로 들어온다");
                break;
        }
    } 

    void OnDestroy()
    {
        
    }
}		
