/*
 * Pulses the sprite alpha by 0.05 per frame and reverses at 1.0 or 0.3, so a full swing takes
 * about 14 frames.
 */
using UnityEngine;

public class DSpotLightSprite : MonoBehaviour 
{
	public UISprite		pSportlightSprite;
	public Color	cGlowColor;
	private float fPlusValue;
	
	void Start () 
	{
		cGlowColor = pSportlightSprite.color;
		fPlusValue = 0.05f;
	}
	
	void Update ()
	{
		cGlowColor.a += fPlusValue ;
		pSportlightSprite.color = cGlowColor;
		
		if(cGlowColor.a >= 1.0f || cGlowColor.a <= 0.3f)
		{
			fPlusValue *= -1.0f;
		}
	}
}
