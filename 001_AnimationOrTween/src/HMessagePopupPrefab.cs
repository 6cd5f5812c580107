using UnityEngine;

/// <summary>
/// Holds only inspector references to the popup's layout, labels and buttons.
/// </summary>
public class HMessagePopupPrefab : MonoBehaviour
{
    public GameObject HMSG_LayoutGroupGam;
    public GameObject MessageGroupGam;
    public UILabel WarringMessageLabel1Label;
    public UILabel WarringMessageLabel2Label;
    public GameObject WarringSpriteGam;
    public GameObject OkBtnGam;
    public GameObject CancelBtnGam;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
