/*
 * Scene-level manager that picks the settings tab state from a key table. Awake maps state names
 * to states and starts at the first row's state. Each frame Update runs the base update, matches
 * nKeyStatesArray against the table to choose the state, and raises the selected tab buttons. The
 * Release methods set both the selection flags and the key array, which drives the next frame's
 * choice.
 */
using UnityEngine;

public class MUIStateMng : HSingletonScene<MUIStateMng>  {
    /*
     * 0 : first tap
     * 1 : second tap
     * 2 : 3 : sound
    */
	public int[,] nTapStateTableArray = {{1,0,0,0},{0,1,0,1},{0,0,1,2}};

    /// <summary>
    /// Selection flags for the tab buttons; ChangeAutoTapState reads only as many as pTapBtn_Sprite
    /// has.
    /// </summary>
    private bool[] bChkTapstate = new bool[3];

	public int[] nKeyStatesArray = new int[3];

	public E_M_TAP_KEY_STATE eDir;

	public UISprite[] pTapBtn_Sprite = new UISprite[2];

	public UISprite[] pTapBtnText_Sprite = new UISprite[2];
	
	void Awake()
	{
		cSceneList = new System.Collections.Generic.Dictionary<string, HState>();
		
		for(int i = 0; i < SceneList.Count; ++i)
		{
			// Each state from SceneList is stored under the name GetClassName derives for it.
			cSceneList.Add(GetClassName(SceneList[i].ToString()), SceneList[i]);
		}
		bChkTapstate[0] = true;
		bChkTapstate[1] = false;
		bChkTapstate[2] = false;
		
		ChangeScene(nTapStateTableArray[0,0]);
	}

    // Use this for initialization
	void Start () {
	
		ChangeScene(typeof(MFirstTapState).ToString());
		
    }

	
	// Update is called once per frame
	void Update () 
	{
		base.Update();
		ChangeAutoState();
		ChangeAutoTapState();
	}

	void OnDestroy()
	{

	}

	void ChangeAutoState()
	{
		// With the 3×4 table, the first three columns are compared to the key array and column 3
		// gives the state. Keys {0,1,0} match row 1, reaching 3 matches, so state 1 is chosen; the
		// starting keys {0,0,0} match no row.
		int nTableColCount = nTapStateTableArray.GetLength(1);
		int nTableRowCount = nTapStateTableArray.GetLength(0);
		
		int KeyCheck = 0;
		
		for(int i = 0; i < nTableRowCount; ++i)
		{
			KeyCheck = 0;

			for(int j = 0;j < nTableColCount - 1;++j)
			{
				if(nTapStateTableArray[i, j] == nKeyStatesArray[j])	
				{
					KeyCheck++;

					if(KeyCheck == nTableColCount - 1)
					{
						ChangeScene(nTapStateTableArray[i, nTableColCount - 1]);

						return;
					}
				}
			}
		}
		// When no row matches, the scene falls back to the scene of the first row.
		ChangeScene(nTapStateTableArray[0, nTableColCount - 1]);

	}
	void ChangeAutoTapState()
	{
		// Selected buttons go to depth 3 with text at 4, unselected ones to -1 with text at 0, so
		// the selected tab draws above the others.
		for(int i = 0 ; i < pTapBtn_Sprite.Length ; ++i)
		{
			bool bSelected = bChkTapstate[i];
			if(bSelected == false)
			{
				pTapBtn_Sprite[i].depth = -1;
				pTapBtnText_Sprite[i].depth = 0;
			}
            else if (bSelected == true)
			{
				pTapBtn_Sprite[i].depth = 3;
				pTapBtnText_Sprite[i].depth = 4;

			}
		}
	}
	
	
	public void ChangeTapState(E_M_TAP_KEY_STATE eKeyState)
	{
		// Values other than the three tab keys leave eDir unchanged.
		switch(eKeyState)
		{
            case E_M_TAP_KEY_STATE.E_M_TAP_KEY_FIRST:

				eDir = E_M_TAP_KEY_STATE.E_M_TAP_KEY_FIRST;

				break;
            case E_M_TAP_KEY_STATE.E_M_TAP_KEY_SECOND:

				eDir = E_M_TAP_KEY_STATE.E_M_TAP_KEY_SECOND;

				break;
            case E_M_TAP_KEY_STATE.E_M_TAP_KEY_THIRD:

				eDir = E_M_TAP_KEY_STATE.E_M_TAP_KEY_THIRD;

				break;			

			default:break;
		}
	}

	/// <summary>
	/// Each Release method sets one flag and the matching key; {1,0,0} here matches row 0, so the
	/// next Update selects state 0, and ThirdTapBtnRelease's {0,0,1} selects state 2.
	/// </summary>
	void FirstTapBtnRelease()
	{
		bChkTapstate[0] = true;
		bChkTapstate[1] = false;
		bChkTapstate[2] = false;

		nKeyStatesArray[0] = 1;
		nKeyStatesArray[1] = 0;
        nKeyStatesArray[2] = 0;		

	}
	void SecondTapBtnRelease()
	{

		bChkTapstate[0] = false;
		bChkTapstate[1] = true;
		bChkTapstate[2] = false;

		nKeyStatesArray[0] = 0;
		nKeyStatesArray[1] = 1;
		nKeyStatesArray[2] = 0;
        
	}
	void ThirdTapBtnRelease()
	{

		bChkTapstate[0] = false;
		bChkTapstate[1] = false;
		bChkTapstate[2] = true;

		nKeyStatesArray[0] = 0;
		nKeyStatesArray[1] = 0;
		nKeyStatesArray[2] = 1;


	}
}
