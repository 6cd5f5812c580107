using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes objects from the prefabs under "&lt;scene&gt;/1_Prefabs/" and keeps them so they can be
/// destroyed by name or object. A made object is named after the name given, or the prefab path
/// when that is empty, plus "(Clone)": "5_UI/DPausePopupPrefab" gives
/// "5_UI/DPausePopupPrefab(Clone)". Lives on the persistent 0_Mngs object.
/// </summary>
public class HPrefabMng : HSingleton<HPrefabMng>
{
	/// <summary>
	/// Objects made by name; DestroyPrefab(string) looks here first.
	/// </summary>
	List<GameObject> m_PrefabList = new List<GameObject>();

	GameObject m_MessagePopupGame;
	GameObject m_LoadingGame;

	/// <summary>
	/// The folder is the enum's name without "E_", so E_4_GameScene loads from
	/// "4_GameScene/1_Prefabs/".
	/// </summary>
	GameObject Make(GameObject pParent, E_H_RESOURCELOAD eLoad, string sPrefabName, string sName, string sScriptName)
	{
		GameObject pPrefab = (GameObject)Resources.Load(eLoad.ToString().Substring(2) + "/1_Prefabs/" + sPrefabName, typeof(GameObject));
		GameObject pGame = (GameObject)Instantiate(pPrefab);

		pGame.name = (sName == string.Empty ? sPrefabName : sName) + "(Clone)";
		pGame.transform.parent = pParent.transform;
		// Under its new parent the object keeps the place and size the prefab gives it.
		pGame.transform.localPosition = pPrefab.transform.localPosition;
		pGame.transform.localScale = pPrefab.transform.localScale;

		if(sScriptName != string.Empty)
		{
			pGame.AddComponent(System.Type.GetType(sScriptName));
		}

		return pGame;
	}

	/// <summary>
	/// A kept object of that name first, then any active one in the scene.
	/// </summary>
	GameObject FindByName(string sName)
	{
		GameObject pGame = m_PrefabList.Find(p => p != null && p.name == sName);

		if(pGame == null)
		{
			pGame = GameObject.Find(sName);
		}

		return pGame;
	}

	public GameObject CreatePrefab(GameObject pParent, E_H_RESOURCELOAD eLoad, string sPrefabName)
	{
		GameObject pGame = Make(pParent, eLoad, sPrefabName, string.Empty, string.Empty);
		m_PrefabList.Add(pGame);
		return pGame;
	}

	public GameObject CreatePrefab(string sParentName, E_H_RESOURCELOAD eLoad, string sPrefabName)
	{
		return CreatePrefab(FindByName(sParentName), eLoad, sPrefabName);
	}

	/// <summary>
	/// fDepth is the local z, in front of the parent when negative; x and y stay the prefab's.
	/// </summary>
	public GameObject CreatePrefab(GameObject pParent, E_H_RESOURCELOAD eLoad, string sPrefabName, float fDepth, string sName = "", string sScriptName = "")
	{
		GameObject pGame = Make(pParent, eLoad, sPrefabName, sName, sScriptName);
		Vector3 vPos = pGame.transform.localPosition;
		vPos.z = fDepth;
		pGame.transform.localPosition = vPos;
		m_PrefabList.Add(pGame);
		return pGame;
	}

	public GameObject CreatePrefab(string sParentName, E_H_RESOURCELOAD eLoad, string sPrefabName, float fDepth, string sName = "", string sScriptName = "")
	{
		return CreatePrefab(FindByName(sParentName), eLoad, sPrefabName, fDepth, sName, sScriptName);
	}

	public GameObject CreatePrefab(GameObject pParent, E_H_RESOURCELOAD eLoad, string sPrefabName, Vector3 vPos)
	{
		GameObject pGame = Make(pParent, eLoad, sPrefabName, string.Empty, string.Empty);
		pGame.transform.localPosition = vPos;
		m_PrefabList.Add(pGame);
		return pGame;
	}

	public GameObject CreatePrefab(GameObject pParent, E_H_RESOURCELOAD eLoad, string sPrefabName, Vector3 vPos, Vector3 vScale, string sName = "", string sScriptName = "")
	{
		GameObject pGame = Make(pParent, eLoad, sPrefabName, sName, sScriptName);
		pGame.transform.localPosition = vPos;
		pGame.transform.localScale = vScale;
		m_PrefabList.Add(pGame);
		return pGame;
	}

	public GameObject CreatePrefab(string sParentName, E_H_RESOURCELOAD eLoad, string sPrefabName, Vector3 vPos, Vector3 vScale, string sName = "", string sScriptName = "")
	{
		return CreatePrefab(FindByName(sParentName), eLoad, sPrefabName, vPos, vScale, sName, sScriptName);
	}

	/// <summary>
	/// A popup sits one step in front of its parent (depth -1).
	/// </summary>
	public GameObject CreatePopupPrefab(string sParentName, E_H_RESOURCELOAD eLoad, string sPrefabName, string sName = "", string sScriptName = "")
	{
		return CreatePrefab(sParentName, eLoad, sPrefabName, -1f, sName, sScriptName);
	}

	/// <summary>
	/// Shows 0_COMMON's DMessagePopupPrefab with two lines of text. bIsWarning shows its warning
	/// mark; eType picks the buttons shown (E_OK, E_CANCEL or both), and each shown button gets the
	/// script named for it, whose OnClick does the button's work. The popup keeps its default name,
	/// "DMessagePopupPrefab(Clone)", which the buttons look for.
	/// </summary>
	public GameObject CreateMessagePopupPrefab(string sParentName, Vector3 vPos, string sMessage1, string sMessage2, bool bIsWarning, E_H_POPUPWINDOWTYPE eType, string sOkScriptName, string sCancelScriptName)
	{
		m_MessagePopupGame = CreatePrefab(sParentName, E_H_RESOURCELOAD.E_0_COMMON, "DMessagePopupPrefab", vPos, Vector3.one);
		DMessagePopupPrefab pPopup = m_MessagePopupGame.GetComponent<DMessagePopupPrefab>();

		pPopup.Warning1Label.text = sMessage1;
		pPopup.Warning2Label.text = sMessage2;
		pPopup.WarningSprite.gameObject.SetActive(bIsWarning);

		pPopup.OkBtnGame.SetActive(eType != E_H_POPUPWINDOWTYPE.E_CANCEL);
		pPopup.CancelBtnGame.SetActive(eType != E_H_POPUPWINDOWTYPE.E_OK);

		if(sOkScriptName != string.Empty)
		{
			pPopup.OkBtnGame.AddComponent(System.Type.GetType(sOkScriptName));
		}

		if(sCancelScriptName != string.Empty)
		{
			pPopup.CancelBtnGame.AddComponent(System.Type.GetType(sCancelScriptName));
		}

		return m_MessagePopupGame;
	}

	/// <summary>
	/// The OK button's script comes second here, and there is no cancel script.
	/// </summary>
	public GameObject CreateMessagePopupPrefab(string sParentName, string sOkScriptName, Vector3 vPos, string sMessage1, string sMessage2, bool bIsWarning, E_H_POPUPWINDOWTYPE eType)
	{
		return CreateMessagePopupPrefab(sParentName, vPos, sMessage1, sMessage2, bIsWarning, eType, sOkScriptName, string.Empty);
	}

	public void DestroyMessagePopupPrefab()
	{
		DestroyPrefab(m_MessagePopupGame);
		m_MessagePopupGame = null;
	}

	/// <summary>
	/// Shows 0_COMMON's DLoadingPrefab in front of the parent. With bIsOnlyOne a request made while
	/// one shows keeps that one, so a single DestroyLoadingPrefab removes it; bIsActive shows it at
	/// once.
	/// </summary>
	public void CreateLoadingPrefab(bool bIsOnlyOne, bool bIsActive, string sParentName)
	{
		if(bIsOnlyOne && m_LoadingGame != null)
			return;

		m_LoadingGame = CreatePrefab(sParentName, E_H_RESOURCELOAD.E_0_COMMON, "DLoadingPrefab", -1f);
		m_LoadingGame.SetActive(bIsActive);
	}

	public void DestroyLoadingPrefab()
	{
		DestroyPrefab(m_LoadingGame);
		m_LoadingGame = null;
	}

	/// <summary>
	/// Objects many owners make under one name (health bars, split shots). Not kept, so a name
	/// never finds them and DestroyPrefabs leaves them to go with their owners.
	/// </summary>
	public GameObject CreateOverlapPrefab(GameObject pParent, E_H_RESOURCELOAD eLoad, string sPrefabName)
	{
		GameObject pGame = Make(pParent, eLoad, sPrefabName, string.Empty, string.Empty);
		return pGame;
	}

	public GameObject CreateOverlapPrefab(GameObject pParent, E_H_RESOURCELOAD eLoad, string sPrefabName, Vector3 vPos, Vector3 vScale, string sName = "", string sScriptName = "")
	{
		GameObject pGame = Make(pParent, eLoad, sPrefabName, sName, sScriptName);
		pGame.transform.localPosition = vPos;
		pGame.transform.localScale = vScale;
		return pGame;
	}

	public void DestroyOverlapPrefab(GameObject pGame)
	{
		Destroy(pGame);
	}

	/// <summary>
	/// A name found on a part of a kept object (a popup's button) destroys that kept object.
	/// </summary>
	public void DestroyPrefab(string sName)
	{
		GameObject pGame = FindByName(sName);
		Transform pKept = pGame == null ? null : pGame.transform;

		while(pKept != null && m_PrefabList.Contains(pKept.gameObject) == false)
		{
			pKept = pKept.parent;
		}

		DestroyPrefab(pKept == null ? pGame : pKept.gameObject);
	}

	public void DestroyPrefab(GameObject pGame)
	{
		m_PrefabList.Remove(pGame);
		Destroy(pGame);
	}

	/// <summary>
	/// Destroys every kept object.
	/// </summary>
	public void DestroyPrefabs()
	{
		for(int n = 0; n < m_PrefabList.Count; n++)
		{
			Destroy(m_PrefabList[n]);
		}

		m_PrefabList.Clear();
	}
}
