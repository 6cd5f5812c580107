/*
 * Speech bubble whose text can be swapped, replaying the fade tween from the start.
 */
using UnityEngine;

public class DTutorialSpeechBubblePopupPrefab : MonoBehaviour
{
    public UILabel SpeechLabel;
    public TweenAlpha SpeechAni;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetChangeSpeech(string sSpeechText)
    {
        SpeechLabel.text = sSpeechText;
        // The tween is reset before enabling it, so each new line fades in from the beginning and
        // does not carry on from where the last one stopped.
        SpeechAni.ResetToBeginning();
        SpeechAni.enabled = true;
    }
}
