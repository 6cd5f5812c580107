/*
 * Keeps an icon showing the promotion sprite that the menu scene manager's nPromotionValue
 * selects, resizing it every frame. On click it opens the locked promotion popup.
 */
using UnityEngine;

public class DPromotionBtn : MonoBehaviour {

    public Animation Touch_Anim;
    public UISprite pIconSprite;
    // Use this for initialization
    
    void Awake()
    {
        // nPromotionValue indexes sPromotionItemSprite directly, so it must stay within that
        // array's bounds.
        pIconSprite.spriteName = HSingletonScene<HMenuSceneMng>.I.sPromotionItemSprite[HSingletonScene<HMenuSceneMng>.I.nPromotionValue];
        // Free aspect lets MakePixelPerfect apply the sprite's native size. Locking by height then
        // makes width follow height, so a native 110x80 sprite at height 55 ends up about 76 wide.
        pIconSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        pIconSprite.MakePixelPerfect();
        pIconSprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
        pIconSprite.height = 55;
    }
    // Update is called once per frame
    void Update()
    {
        pIconSprite.spriteName = HSingletonScene<HMenuSceneMng>.I.sPromotionItemSprite[HSingletonScene<HMenuSceneMng>.I.nPromotionValue];
        pIconSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        pIconSprite.MakePixelPerfect();
        pIconSprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
        pIconSprite.height = 55;
    }
    public void OnClick()
    {
        Touch_Anim.Play("MButton_Click");

        HSingleton<HPrefabMng>.I.CreatePopupPrefab(
                "PopupOffset",
                E_H_RESOURCELOAD.E_3_StageSelectScene,
                "Lock/DPromotionPopupPrefab",
                string.Empty,
                string.Empty);
    }
}
