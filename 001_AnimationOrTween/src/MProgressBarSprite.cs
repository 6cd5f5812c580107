/*
 * Makes the patterned strip over the login progress bar follow the bar's fill. Each frame, the
 * UIPanel clip width is set to fill times 302 and the x offset to half that. For example, fill 0.5
 * gives width 151 and offset 75.5. Both pattern sprites stay empty until the fill passes 0.1 and
 * are then shown in full.
 */
using UnityEngine;

public class MProgressBarSprite : MonoBehaviour {

	private UIPanel	Pattern_Panel = null;
	private float	fFullClipWidth = 0.0f;

	public UISprite	Pattern1_Sprite = null;
	public UISprite	Pattern2_Sprite = null;

	void Start ()
	{
		Pattern1_Sprite.fillAmount = 0.0f;
		Pattern2_Sprite.fillAmount = 0.0f;

		Pattern_Panel	= this.GetComponent<UIPanel>();

		fFullClipWidth		= 302.0f;
	}
	void Update () 
	{
		Vector2	vClipOffset	= Pattern_Panel.clipOffset;
        // Half-width offset keeps the clip's left edge fixed while the region widens.
        vClipOffset.x = fFullClipWidth * HSingletonScene<HFBLoginSceneMng>.I.pProgressBarSprite.fillAmount * 0.5f;
        Pattern_Panel.clipOffset = vClipOffset;
		
		Vector4	v4TempBase = Pattern_Panel.baseClipRegion;
        v4TempBase.z = fFullClipWidth * HSingletonScene<HFBLoginSceneMng>.I.pProgressBarSprite.fillAmount;
		Pattern_Panel.baseClipRegion = v4TempBase;

        if (HSingletonScene<HFBLoginSceneMng>.I.pProgressBarSprite.fillAmount > 0.1f)
		{
            Pattern1_Sprite.fillAmount = 1.0f;
            Pattern2_Sprite.fillAmount = 1.0f;
		}
	}
}
