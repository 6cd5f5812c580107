/*
 * Button component whose press, release and destroy handlers are all empty.
 */
using UnityEngine;

public class MHomepageBtn : MonoBehaviour
{

	void OnDestroy()
	{

	}

	void OnBtnPress()
	{

	}

	void OnBtnRelease()
    {  
	}
}
