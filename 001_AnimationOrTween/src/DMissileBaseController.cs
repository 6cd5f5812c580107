using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of every missile: runs its DState list by class name, as DTowerBaseController does for a
/// tower, and holds the target and the values that the tower hands over for each shot.
/// </summary>
public class DMissileBaseController : MonoBehaviour
{
	public DState cSceneCurrent;
	public List<DState> SceneList;
	protected Dictionary<string, DState> cSceneList;

	// The state the missile first entered; SetMissileSetting goes back to it for every new shot, or
	// to the first of SceneList when the missile never entered one.
	private string sStartSceneName;

	public DObjectState m_TargetTrans;
	[HideInInspector]
	public bool bTargetIsMonster;
	[HideInInspector]
	public int nBasicAttack;
	public float fMissileSpeed = 200.0f;
	[HideInInspector]
	public int nAttackRadius;
	[HideInInspector]
	public float fSlowDelay;
	[HideInInspector]
	public Vector3 vPos;

	public void Awake()
	{
		cSceneList = new Dictionary<string, DState>();

		for(int n = 0; n < SceneList.Count; n++)
		{
			cSceneList.Add(GetClassName(SceneList[n].ToString()), SceneList[n]);
		}
	}

	public void Update()
	{
		if(cSceneCurrent != null)
		{
			cSceneCurrent.Execute(Time.deltaTime);
		}
	}

	/// <summary>
	/// Does nothing when the name is unknown or already current.
	/// </summary>
	public void ChangeScene(string sSceneName)
	{
		if(!cSceneList.ContainsKey(sSceneName))
		{
			return;
		}

		DState cState = cSceneList[sSceneName];
		if(cSceneCurrent == cState) return;

		if(cSceneCurrent == null)
		{
			sStartSceneName = sSceneName;
			cSceneCurrent = cState;
			cSceneCurrent.Enter();
			return;
		}

		cSceneCurrent.Exit();
		cSceneCurrent = cState;
		cSceneCurrent.Enter();
	}

	/// <summary>
	/// Fires the missile: sets the damage, shows the missile again (the hit states hide it) and
	/// returns it to the state it started in, or to the first of SceneList if it never started.
	/// Target, position and angle are set by the tower before this call.
	/// </summary>
	public void SetMissileSetting(int _nBasicAttack)
	{
		nBasicAttack = _nBasicAttack;

		transform.parent.gameObject.SetActive(true);

		ChangeScene(sStartSceneName != null ? sStartSceneName : GetClassName(SceneList[0].ToString()));
	}

	/// <summary>
	/// Takes the text between "(" and ")", as in Unity's "Obj (Type)" ToString.
	/// </summary>
	public string GetClassName(string sName)
	{
		int midU = sName.IndexOf("(");
		int last = sName.IndexOf(")");
		return sName.Substring(midU + 1, last - midU - 1);
	}
}
