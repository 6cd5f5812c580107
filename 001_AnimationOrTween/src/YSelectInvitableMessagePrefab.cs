/*
 * Ok closes the invite message popup by destroying its clone, found by name.
 */
using UnityEngine;

public class YSelectInvitableMessagePrefab : MonoBehaviour
{
	public YSelectInvitableMessagePrefab()
	{
	}
	
	
	void start()
	{
		Debug.Log("랭킹 팝업");
	}
	
	void Ok()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab(GameObject.Find("YSelectInvitableMessagePrefab(Clone)"));
	}
}
