using UnityEngine;

public class DNewPopupBtn : MonoBehaviour
{
	public GameObject Self;
	public Animation TouchAni;
	void Awake()
	{
		TouchAni = GetComponent<Animation>();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
		
	void OnClick ()
	{
		TouchAni.Play("MButton_Click");
		// Starts the countdown on the stage manager, so it keeps running after this popup is
		// destroyed.
		HSingleton<DCurStageMng>.I.StartCoroutine("CreateCountDown");
		HSingleton<HPrefabMng>.I.DestroyPrefab(Self);
	}
}
