using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Singleton that lives in its own scene and runs that scene's HState machine. The instance goes
/// with the scene: once its object is destroyed it compares equal to null, so HSingleton's I finds
/// the new scene's one. Subclasses fill cSceneList from SceneList in their Awake and call
/// base.Update() when they declare their own Update.
/// </summary>
public class HSingletonScene<T> : HSingleton<T> where T : MonoBehaviour
{
	public HState cSceneCurrent;
	public List<HState> SceneList;
	/// <summary>
	/// Keyed by the type name that GetClassName takes from each state's ToString, so
	/// ChangeScene(string) needs the exact class name.
	/// </summary>
	protected Dictionary<string, HState> cSceneList;

	public void Update()
	{
		if(cSceneCurrent != null)
		{
			cSceneCurrent.Execute(Time.deltaTime);
		}
	}

	/// <summary>
	/// Does nothing when the name is unknown or already current. The first state entered gets Enter
	/// with no Exit before it.
	/// </summary>
	public void ChangeScene(string sSceneName)
	{
		if(cSceneList.ContainsKey(sSceneName) == false)
			return;

		SetScene(cSceneList[sSceneName]);
	}

	public void ChangeScene(int nSceneNum)
	{
		if(nSceneNum < 0 || SceneList.Count <= nSceneNum)
			return;

		SetScene(SceneList[nSceneNum]);
	}

	void SetScene(HState cState)
	{
		if(cState == null) return;
		if(cSceneCurrent == cState) return;

		if(cSceneCurrent != null)
		{
			cSceneCurrent.Exit();
		}

		cSceneCurrent = cState;
		cSceneCurrent.Enter();
	}

	/// <summary>
	/// Takes the text between the first "(" and ")", as in Unity's "Obj (Type)" ToString. An empty
	/// name gives an empty key.
	/// </summary>
	public string GetClassName(string sName)
	{
		if(sName != string.Empty)
		{
			int nStart = sName.IndexOf("(");
			int nEnd = sName.IndexOf(")");

			return sName.Substring(nStart + 1, nEnd - nStart - 1);
		}
		return string.Empty;
	}
}
