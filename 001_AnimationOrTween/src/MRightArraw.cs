/*
 * Plays the child "Btn" click animation and flags a right-arrow press on the tutorial manager,
 * where the first tab reads it.
 */
using UnityEngine;

public class MRightArraw : MonoBehaviour {

    Animation Touch_Anim;
    
    void Start()
    {
        Touch_Anim = transform.FindChild("Btn").GetComponent<Animation>();
    }

    void OnRightClick()
    {
        Touch_Anim.Play("MButton_Click");

        HSingletonScene<MTutorialUIStateMng>.I.OnRightBtnOnClick();
    }
}
