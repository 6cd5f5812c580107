/*
 * Toggle button that switches its sprite between FirstTap and FirstTapOff on each release.
 */
using UnityEngine;

public class MFirstTapBtn : MonoBehaviour
{

    public UISprite pUI_Sprite = null;

    /// <summary>
    /// The state is held only in this component, so every new instance starts on FirstTap.
    /// </summary>
    bool bImageState = true;

	void Start () {
        if (bImageState)
            pUI_Sprite.spriteName = "FirstTap";

        else
            pUI_Sprite.spriteName = "FirstTapOff";
	}

    void OnDestroy()
    {
        pUI_Sprite = null;
    }

    void OnBtnPress()
    {

    }

    void OnBtnRelease()
    {
        bImageState = !bImageState;

        if (bImageState)
            pUI_Sprite.spriteName = "FirstTap";

        else
            pUI_Sprite.spriteName = "FirstTapOff";
    }
}
