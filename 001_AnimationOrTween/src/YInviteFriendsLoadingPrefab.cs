/*
 * Cycles a loading sprite through the frames named L0 to L3, advancing one frame each time
 * fAnimationTime seconds of frame time accumulate.
 */
using UnityEngine;

public class YInviteFriendsLoadingPrefab : MonoBehaviour {

    public float fAnimationTime = 0.3f;
    public int nCurrentFrame = 0;
    private float idleModeCounter = 0f;

    public UISprite RoadingPicture;

	void Update () {
        if (idleModeCounter < fAnimationTime)
        {
            idleModeCounter += Time.deltaTime;
        }
        else
        {
            // The frame increments before the sprite name is built, so the first frame shown is
            // L1. After L3 it wraps back to L0.
            nCurrentFrame++;

            if (nCurrentFrame == 4)
            {
                nCurrentFrame = 0;
            }
                

            idleModeCounter = 0f;

            string string_name = "L" + nCurrentFrame;
            RoadingPicture.spriteName = string_name;
        }

	}
}
