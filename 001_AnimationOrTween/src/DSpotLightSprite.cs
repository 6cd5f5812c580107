using UnityEngine;

public class DSpotLightSprite : MonoBehaviour 
{
	public UISprite		pSportlightSprite;
	public Color	fAlpha;
	private float fPlusValue;
	
	void Start () 
	{
		fAlpha = pSportlightSprite.color;
		fPlusValue = 0.05f;
	}
	
	void Update ()
	{
		// Alpha steps 0.05 each frame and reverses at the bounds, pulsing between about 0.3 and 1.
		fAlpha.a += fPlusValue ;
		pSportlightSprite.color = fAlpha;
		
		if(fAlpha.a >= 1.0f || fAlpha.a <= 0.3f)
		{
			fPlusValue *= -1.0f;
		}
	}
}
