using UnityEngine;

public class DGuestLoginBtn : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        // Order matters here: set the guest flag, start the network, send user info, build the
        // guest stage table, then load stage select.
        HSingleton<HMng>.I.bIsGuestMode = true;

        //게스트 모드일 겨우 유저 정보 물어보고, Value Table 에 스테이지 정보 19개의 Level 없이 만들어 준다.
        HSingleton<HEtcMng>.I.InitWebNetwork();
        HSingleton<HEtcMng>.I.dUserRequest.SendUserInfo();
        
        HSingleton<DValueTableMng>.I.CreateGuestStage();
       
        HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
    }
}
