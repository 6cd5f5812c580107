/*
 * Background music toggle: Start shows the On or Off object from DAudioManager's background
 * volume, and each click switches that volume between 1 and 0 and swaps the two objects to match.
 */
using UnityEngine;

public class MBGSoundBtn : MonoBehaviour
{
	[SerializeField] public GameObject On = null;
	[SerializeField] public GameObject Off = null;
	public UnityEngine.Animation Touch_Anim = null;
	// Use this for initialization
	void Start ()
    {
        if (DAudioManager.I.fVolumeBG == 1.0f)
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

	void OnClick()
	{
		Touch_Anim.Play("MButton_Click");

        // Only an exact 1.0 counts as on; any other value, such as 0.5, shows Off and becomes 1.0
        // on the next click.
        DAudioManager.I.fVolumeBG = DAudioManager.I.fVolumeBG == 1.0f ? 0.0f : 1.0f;
        if (DAudioManager.I.fVolumeBG == 1.0f)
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
