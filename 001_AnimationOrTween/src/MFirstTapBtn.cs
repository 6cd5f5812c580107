using UnityEngine;

/// <summary>
/// Toggle that switches its sprite between "FirstTap" and "FirstTapOff".
/// </summary>
public class MFirstTapBtn : MonoBehaviour
{

    public UISprite pUI_Sprite = null;

    bool bImageState = true;

	void Start () {
        int nState__ = 1;
        bool bState__ = bImageState;

        // A bool's hash code is 1 for true and 0 for false, so this tests for true.
        if (bState__.GetHashCode() == nState__)
            pUI_Sprite.spriteName = "FirstTap";

        else if (!bState__)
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
        int nState__ = 1;
        // Flips the state on each release, then shows the matching sprite.
        bImageState = !bImageState;
        bool bState__ = bImageState;

        if (bState__.GetHashCode() == nState__)
            pUI_Sprite.spriteName = "FirstTap";

        else if (!bState__)
            pUI_Sprite.spriteName = "FirstTapOff";
    }
}
