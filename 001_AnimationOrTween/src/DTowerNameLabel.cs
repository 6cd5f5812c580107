using UnityEngine;

public class DTowerNameLabel : MonoBehaviour
{
	public E_D_TOWER_NAME_IFNO eInfo;
	
	private UILabel pLabel;
	void Awake()
	{
		pLabel = GetComponent<UILabel>();
		// Tower names are shown in upper case.
		pLabel.text = HSingleton<DValueTableMng>.I.GetTowerNameInfo(eInfo).ToUpper();
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
