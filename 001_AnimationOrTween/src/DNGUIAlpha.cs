/*
 * Each frame copies fAlpha, expected in 0 to 1, into the alpha of the UISprite on this object.
 * Start replaces any inspector value of pSprite, and without a sprite nothing is set.
 */
using UnityEngine;

public class DNGUIAlpha : MonoBehaviour {

	public		UISprite		pSprite;
	public		float			fAlpha;		// 0~1.0
						
	//------------------------------------------------------------
	void Start () 
	{
		pSprite=GetComponent<UISprite>();
	}
	
	//------------------------------------------------------------
	void Update () 
	{
		if(pSprite)
		{
			pSprite.alpha	= fAlpha;			
		}	
	}
}
