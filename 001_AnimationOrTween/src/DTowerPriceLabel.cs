/*
 * Shows a tower's buy price, choosing the table entry by which tower name appears in the name of
 * the object five levels above. The checks run in order and the first substring match wins. If
 * none matches, the label keeps its existing text. The price is read once in Start, so later table
 * changes do not reach the label.
 */
using UnityEngine;

public class DTowerPriceLabel : MonoBehaviour 
{
	public UILabel pLabel;
	// Use this for initialization
	void Start () 
	{
		// The label needs at least five ancestors, and a missing parent anywhere in the chain
		// throws when Start runs. In Root > A > B > C > D > label, the name read is "Root".
		string sTowerName = transform.parent.parent.parent.parent.parent.name;
		// Contains compares case-sensitively, so "seedshooter" would match nothing.
		if(true == sTowerName.Contains("SeedShooter"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("MudShooter"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SHITTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("StarAngel"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_STARTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("DragoLarva"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SUNTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("LaserSkull"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LASERTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("WindBuster"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_VANETOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("GasTrooper"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MOONTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("Firering"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ROCKETTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("Thunderer"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ARROWTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("LaserSeal"))
		{
			// "LaserSeal" and "LaserSkull" share only "Laser", so neither check catches the other.
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_AIRPLANETOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("Frogger"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("Spikefish"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("Pumpkin"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("Salamander"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_OCTORTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("Magneticker"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MAGNETTOWER_BUY_MONEY).ToString();
		}
		else if(true == sTowerName.Contains("Creamer"))
		{
			pLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_BUY_MONEY).ToString();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
