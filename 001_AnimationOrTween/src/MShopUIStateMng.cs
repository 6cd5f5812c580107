/*
 * Switches the shop between its three tab states and highlights the chosen tab's button. The
 * release handlers only write a one-hot pattern into bChkTapstate and nKeyStatesArray. Each Update
 * then looks that pattern up in nTapStateTableArray to pick the scene index, and sets the tab
 * buttons' depths from bChkTapstate.
 */
using UnityEngine;
using System.Collections.Generic;

public class MShopUIStateMng : HSingletonScene<MShopUIStateMng>
{
    public E_M_TAP_KEY_STATE eDir;
    public bool bIsTwo2one;
    [HideInInspector]
    public bool[] bChkTapstate = new bool[3];
    public UISprite[] pTapBtn_Sprite = new UISprite[3];
    public UISprite[] pTapBtn_TextSprite = new UISprite[3];

    /// <summary>
    /// Each row holds a key pattern in its first three columns and the scene index to switch to in
    /// the last. Row 1, {0,1,0}, selects scene 1.
    /// </summary>
    public int[,] nTapStateTableArray = new int[,]
    {
        { 1, 0, 0, 0 },
        { 0, 1, 0, 1 },
        { 0, 0, 1, 2 }
    };

    /// <summary>
    /// Current key pattern, compared against the table rows; all zeros matches no row and falls
    /// back to scene 0.
    /// </summary>
    public int[] nKeyStatesArray = new int[3];

    protected MShopUIStateMng() { }

    #region OverrideFunc

    void Awake()
    {
        // Maps each state in SceneList by class name so that a state can be found by a string, as
        // Start does.
        cSceneList = new Dictionary<string, HState>();

        for (int nCount = 0; nCount < SceneList.Count; ++nCount)
        {
            cSceneList.Add(GetClassName(SceneList[nCount].ToString()), SceneList[nCount]);
        }

        bChkTapstate[0] = true;
        bChkTapstate[1] = false;
        bChkTapstate[2] = false;

        // Column 3 of row 0 holds scene index 0, the first tab.
        ChangeScene(nTapStateTableArray[0, 3]);
    }

    void Start()
    {
        ChangeScene("MShopFirstTapState");
    }

    void Update()
    {
        base.Update();

        // The scene switch runs before the depth redraw in the same frame.
        ChangeAutoState();

        ChangeAutoTapState();
    }

    void OnDestroy()
    {
    }
    #endregion

    private void ChangeAutoState()
    {
        int nTableState_Length_Y = nTapStateTableArray.GetLength(1);
        int nTableState_Length_X = nTapStateTableArray.GetLength(0);

        int nCount = 0;

        for (int i = 0; i < nTableState_Length_X; ++i)
        {
            nCount = 0;

            // Only the first Y-1 columns are compared. The count reaches Y-1, here 3, only when
            // every key column of the row matches, and the first such row wins.
            for (int j = 0; j < nTableState_Length_Y - 1; ++j)
            {
                if (nTapStateTableArray[i, j] == nKeyStatesArray[j])
                {
                    ++nCount;

                    if (nCount == nTableState_Length_Y - 1)
                    {
                        ChangeScene(nTapStateTableArray[i, nTableState_Length_Y - 1]);
                        return;
                    }
                }
            }
        }

        // No row matched, as with an all-zero pattern, so this falls back to scene 0.
        ChangeScene(nTapStateTableArray[0, 3]);
    }

    private void ChangeAutoTapState()
    {
        bool isTrue = true;

        for (int nCount = 0; nCount < pTapBtn_Sprite.Length; nCount++)
        {
            bool isCheck = bChkTapstate[nCount];

            if (isCheck == false)
            {
                // Unselected tabs go behind at depth -1 with their text at 0, while the selected
                // tab is raised to 3 with its text at 4.
                pTapBtn_Sprite[nCount].depth = -1;
                pTapBtn_TextSprite[nCount].depth = 0;
            }
            else if (isCheck == isTrue)
            {
                pTapBtn_Sprite[nCount].depth = 3;
                pTapBtn_TextSprite[nCount].depth = 4;
            }
        }
    }

    public void ChangeTapState(E_M_TAP_KEY_STATE eKeyState)
    {
        // Values other than the three listed leave eDir unchanged.
        switch (eKeyState)
        {
            case (E_M_TAP_KEY_STATE.E_M_TAP_KEY_FIRST):
                eDir = E_M_TAP_KEY_STATE.E_M_TAP_KEY_FIRST;
                break;
            case (E_M_TAP_KEY_STATE.E_M_TAP_KEY_SECOND):
                eDir = E_M_TAP_KEY_STATE.E_M_TAP_KEY_SECOND;
                break;
            case (E_M_TAP_KEY_STATE.E_M_TAP_KEY_THIRD):
                eDir = E_M_TAP_KEY_STATE.E_M_TAP_KEY_THIRD;
                break;
        }
    }

    #region BtnEvent
    public void FirstTapBtnRelease()
    {   
        // These handlers do not change scenes themselves; the next Update picks the state from
        // nKeyStatesArray.
        bChkTapstate[0] = true;
        bChkTapstate[1] = false;
        bChkTapstate[2] = false;

        nKeyStatesArray[0] = 1;
        nKeyStatesArray[1] = 0;
        nKeyStatesArray[2] = 0;
    }

    private void SecondTapBtnRelease()
    {   
        bChkTapstate[0] = false;
        bChkTapstate[1] = true;
        bChkTapstate[2] = false;

        nKeyStatesArray[0] = 0;
        nKeyStatesArray[1] = 1;
        nKeyStatesArray[2] = 0;
    }

    private void ThirdTapBtnRelease()
    {   
        bChkTapstate[0] = false;
        bChkTapstate[1] = false;
        bChkTapstate[2] = true;

        nKeyStatesArray[0] = 0;
        nKeyStatesArray[1] = 0;
        nKeyStatesArray[2] = 1;
    }
    #endregion

}
