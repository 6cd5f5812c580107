/*
 * Each frame copies fValue into the fill amount of the UISprite that Awake finds on this object,
 * so changing fValue (expected 0 to 1) changes how much of the sprite is filled. Without a
 * UISprite, nothing happens.
 */
using UnityEngine;

public class ThunderController : MonoBehaviour {

	private		UISprite	pSprite;
	public		float		fValue;
	
	//--------------------------------------------------------------------------
	void Awake () 
	{
		pSprite=GetComponent<UISprite>();
	}
	
	//--------------------------------------------------------------------------
	void Start () 
	{
		
	}
	
	//--------------------------------------------------------------------------
	void Update () 
	{
		if(null != pSprite)
		{
			pSprite.fillAmount	= fValue;
		}
	}
}
