/*
 * Sound effect toggle: Start shows the On or Off object from DAudioManager's effect volume, and
 * each click flips that volume between 1 and 0 and updates the two objects to match.
 */
using UnityEngine;

public class MEffectSoundBtn : MonoBehaviour
{

	[SerializeField]
	public GameObject On = null;

	[SerializeField]
	public GameObject Off = null;
	public UnityEngine.Animation Touch_Anim = null;

	// Use this for initialization
	void Start ()
	{
        if(DAudioManager.I.fVolumeEffect == 1.0f)
        {
            On.SetActive(true);
            Off.SetActive(false);
        }
        else
        {
            On.SetActive(false);
            Off.SetActive(true);
        }
	}

	void OnDestroy()
	{

	}

	void OnBtnPress()
	{

	}

	void OnClick()
	{
		Touch_Anim.Play("MButton_Click");

        // Only an exact 1.0 counts as on; any other volume turns into 1.0 on the next click.
        DAudioManager.I.fVolumeEffect = 
			DAudioManager.I.fVolumeEffect == 1.0f ? 0.0f : 1.0f;
		
        if(DAudioManager.I.fVolumeEffect == 1.0f)
        {
            On.SetActive(true);
            Off.SetActive(false);
        }
        else
        {
            On.SetActive(false);
            Off.SetActive(true);
        }
    }
}
