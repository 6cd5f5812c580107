/*
 * Plays the child "Btn" click animation and flags a left-arrow press on the tutorial manager,
 * where the first tab reads it.
 */
using UnityEngine;

public class MLeftArraw : MonoBehaviour {

    Animation Touch_Anim;
    
    void Start()
    {
        Touch_Anim = transform.FindChild("Btn").GetComponent<Animation>();
    }

    void OnLeftClick()
    {
        Touch_Anim.Play("MButton_Click");

        HSingletonScene<MTutorialUIStateMng>.I.OnLeftBtnOnClick();
    }

}
