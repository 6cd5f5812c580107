using UnityEngine;

/// <summary>
/// Fills the attached UILabel with the localised text picked by eMessage and nTextValue.
/// </summary>
public class DSetLabelMessage : MonoBehaviour
{
	public UILabel pLabel;
	
	public E_H_MULTILANGUAGE_KIND eMessage;
	
	public int nTextValue;

	/// <summary>
	/// The label is fetched in Awake so it is set before Start reads it.
	/// </summary>
	void Awake()
	{
		pLabel = GetComponent<UILabel>();
	}

	// Use this for initialization
	void Start ()
	{
		pLabel.text = @HSingleton<HConfigMng>.I.GetMultiLanguageText(eMessage, nTextValue);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	
	
}
