/*
 * One day slot of the attendance reward popup; both completion sprites start hidden in Awake.
 * SetDailyInfo sets the item icon and label, and Complete shows the finished state at once for
 * days already checked. SetComplete plays the completion animation for the current day and brings
 * in the dark backing with a sound 0.15 s later.
 */
using UnityEngine;

public class DRewardDayInfo : MonoBehaviour {

    public UISprite ItemSprite = null;
    public UnityEngine.Animation CompleteAnimation = null;
    public UISprite CompleteSprite = null;
    public UISprite CompleteBlackBackSprite = null;

    public UILabel ItemInfoLabel = null;
    public AudioSource audioSource = null;

    // Use this for initialization
    void Awake()
    {
        CompleteBlackBackSprite.enabled = false;
        CompleteSprite.enabled = false;
	}

    void Start()
    {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Complete()
    {
        CompleteBlackBackSprite.enabled = true;
        CompleteSprite.enabled = true;
    }

    public void SetComplete()
    {
        CompleteAnimation.Play("CompleteAni");
        // The backing stays hidden until PlaySound shows it, together with the sound, after the
        // animation starts.
        CompleteBlackBackSprite.enabled = false;
        CompleteSprite.enabled = true;
        Invoke("PlaySound", 0.15f);
    } 
    
    public void SetDailyInfo(string sSpriteName, string sLabel)
    {
        ItemSprite.spriteName = sSpriteName;
        // Same sizing as the mail icons: native size first, then height 70 with the width
        // following the ratio.
        ItemSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        ItemSprite.MakePixelPerfect();
        ItemSprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
        ItemSprite.height = 70;

        ItemInfoLabel.text = sLabel;
    }

    void PlaySound()
    {
        audioSource.Play();
        CompleteBlackBackSprite.enabled = true;
    }

}
