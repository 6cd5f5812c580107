/*
 * The panel is hidden at Start and shown again by SetMoney or SetDiamond, which pick coin or gem
 * sprites and print the amount.
 */
using UnityEngine;

public class DCompensationUI : MonoBehaviour
{
	public UISprite BackSprite;
	public UISprite CompensationSprite;
	
	public UILabel CompensationLabel;
		
	void OnEnable()
	{		
		// This runs on every activation, so each SetMoney or SetDiamond call on a hidden panel
		// moves it another 40 units up.
		transform.localPosition += Vector3.up * 40.0f;
	}
	
	// Use this for initialization
	void Start () 
	{
		SetUnActive();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnDestroy()
	{
	}
	
	public void SetMoney(int nMoney)
	{
		gameObject.SetActive(true);
		BackSprite.spriteName = "IGCGetBackSprite";
		CompensationSprite.spriteName = "IGBarCoinSprite";
		CompensationLabel.text = nMoney.ToString();
	}
	
	public void SetDiamond(int nDiamond)
	{
		gameObject.SetActive(true);
		BackSprite.spriteName = "IGGGetBackSprite";
		CompensationSprite.spriteName = "CIconGemSprite";
		CompensationLabel.text = nDiamond.ToString();
	}
	
	public void SetUnActive()
	{
		gameObject.SetActive(false);
	}
}
