using UnityEngine;

public class DGotoLoginSceneBtn : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Clears the cached player and friend data before returning to login so none carries over to
	/// the next login.
	/// </summary>
	void OnClick()
	{
		HSingleton<YLoginMng>.I.MyInfoList.Clear();
		HSingleton<YLoginMng>.I.EveryPlayerInfoList.Clear();
		HSingleton<YLoginMng>.I.InstalledFriendList.Clear();
		HSingleton<YLoginMng>.I.nInstalledFriendsCount = 0;
		
		HSingleton<HEtcMng>.I.LoadLevelAsync("2_FBLoginScene");
	}
}
