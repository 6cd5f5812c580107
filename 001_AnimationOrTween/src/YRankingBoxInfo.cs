/*
 * Drives one row of the friend ranking list, whose labels and sprites YRankingMng fills, storing
 * the player's list index in nNum. Pic downloads that player's picture by URL and assigns it,
 * logging first if the texture is null. SendLife greys the heart, disables its collider and shows
 * a 20 : 00 countdown. It then saves the current time under the player's name in PlayerPrefs and
 * sends the heart request.
 */
using UnityEngine;
using System.Collections;
using System;

public class YRankingBoxInfo : MonoBehaviour
{
	public UILabel Time;
	public UITexture PictureTexture;
	public UILabel NameLabel;
	public UILabel ScoreLabel;
	public UILabel MissionLabel;
	public UILabel GradeLabel;
	public UISprite MedalSprite;
	public UISprite LifeSprite;
	public BoxCollider LifeObject;
	
	public int nNum;
	
	
	void Start ()
	{
	}
	void Update ()
	{
	}
	public IEnumerator Pic(int _nNowNumber)
	{
		WWW www = new WWW(HSingleton<YLoginMng>.I.EveryPlayerInfoList[_nNowNumber].sUrl);
		yield return www;
		if (www.texture == null)
		{
			Debug.Log("그림이 비어있습니다.");
		}
		PictureTexture.mainTexture = www.texture;
	}

	void SendLife()
	{
		LifeSprite.spriteName = "RPHeartBackSprite";
		LifeObject.enabled = false;
		Time.text = "20 : 00";
		PlayerPrefs.SetString(HSingleton<YLoginMng>.I.EveryPlayerInfoList[nNum].sName,DateTime.Now.ToString());
		Debug.Log("이름 " + HSingleton<YLoginMng>.I.EveryPlayerInfoList[nNum].sName + "번호 : " + HSingleton<YLoginMng>.I.EveryPlayerInfoList[nNum].sId + "");
		HSingleton<HEtcMng>.I.AccountRequest.HeartSend(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<YLoginMng>.I.EveryPlayerInfoList[nNum].sId);
	}

	/// <summary>
	/// Clears the shared already_get entry at nNum, as long as that array has entries, before the
	/// object is removed.
	/// </summary>
	void OnDestroy()
	{
		if(HSingleton<YRankingMng>.I.already_get.Length > 0)
		{
			HSingleton<YRankingMng>.I.already_get[nNum] = false;
		}
		HSingleton<HPrefabMng>.I.DestroyPrefab(this.gameObject);
	}
}
