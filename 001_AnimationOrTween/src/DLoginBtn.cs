/*
 * Login button for fixed test accounts. On click it maps the button object's name to an id and
 * stores the id in both YLoginMng and HMng. It then hides the login button, shows the progress bar
 * with the localized connecting message, sets up the web network and sends the login request with
 * the id. InitWebNetwork runs before AccountRequest is used.
 */
using UnityEngine;

public class DLoginBtn : MonoBehaviour 
{
	//--------------------------------------------------------------
	void	Start()
	{
		
	}

	//--------------------------------------------------------------
	void	Update()
	{
		
	}
	
	//-----------------------------------------------------------
	void	OnClick()
	{
		string sId		=string.Empty;
		// A name that matches no case leaves sId empty, and the login request is still sent with
		// that empty id.
		switch(transform.name)
		{
		case "TestUserA"	:	{	sId	="000000000000001";		}	break;
		case "TestUserB"	:	{	sId	="000000000000002"; 	}	break;
		case "TestUserC"	:	{	sId	="000000000000003"; 	}	break;
		case "TestUserB2"	:	{	sId	="000000000000004"; 	}	break;
		case "TestUserD"	:	{	sId	="000000000000005"; 	}	break;
		}
		
		HSingleton<YLoginMng>.I.MyInfo.sId	=sId;
		HSingleton<HMng>.I.sFbId			=sId;
		
		HSingleton<YLoginMng>.I.Dont_Show_Login_Button();
		HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive(true);
		HSingletonScene<HFBLoginSceneMng>.I.pProgressBarLabel.text =HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, (int)E_H_MULTILANGUAGE_MESSAGE.CONNECTING_SERVER);
		HSingleton<HEtcMng>.I.InitWebNetwork();
		HSingleton<HEtcMng>.I.AccountRequest.SendLogin(HSingleton<HMng>.I.sFbId);		
	}
}
