using UnityEngine;

/// <summary>
/// Shows the user's gem count every frame.
/// </summary>
public class DDiamonCountLabel : MonoBehaviour {

    public UILabel pLabel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        pLabel.text = HSingleton<HMng>.I.UserTable.gem.ToString();
    }
}
