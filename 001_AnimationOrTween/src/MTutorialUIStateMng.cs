using UnityEngine;
using System.Collections.Generic;

public class MTutorialUIStateMng : HSingletonScene<MTutorialUIStateMng>
{
    #region [Vars]
    public E_M_TAP_KEY_STATE eDir;

    /// <summary>
    /// Which of the three tabs is highlighted; exactly one is true after any tab click.
    /// </summary>
    bool[] bChkTapstate = new bool[3] { false, false, false };

    public UISprite[] pTapBtn_Sprite = new UISprite[3];
    public UISprite[] pTapBtnText_Sprite = new UISprite[3];
    #region [Arraw BtnOnClick]
    internal bool[] bArrawBtnClick = new bool[2];
    #endregion
    #region [상태 표]
    /// <summary>
    /// 행은 상태를 나타내고 렬으로 가진 상태가 일치하면 2번으로 간다. 
    /// </summary>
    public int[,] nTapStateTableArray = new int[3, 4] { { 1, 0, 0, 0 }, { 0, 1, 0, 1 }, { 0, 0, 1, 2 }  };
    /// <summary>
    /// Btn을 누르면 3개에 값이 1이 담기고 그 외에는 0이 담긴다. 이 값을 이용하여 상태표를 참조 상태 전환을 한다.
    /// </summary>
    public int[] nKeyStatesArray = new int[3];
    #endregion
    #endregion

    #region [Constructor]
    protected MTutorialUIStateMng()
    {

    }
    #endregion

    #region [Main]
    void Awake()
    {
        // 상태를 저장한다.
        cSceneList = new Dictionary<string, HState>();
        // Scenes are registered by class name so they can be switched by string as well as by
        // index.
        for (int i = 0; i < SceneList.Count; i++)
        {
            cSceneList.Add(GetClassName(SceneList[i].ToString()), SceneList[i]);
        }

        // 탭 체크 상태를 초기화 한다.
        bChkTapstate[0] = true;
        bChkTapstate[1] = false;
        bChkTapstate[2] = false;

        // Btn 초기화
        bArrawBtnClick[0] = false;
        bArrawBtnClick[1] = false;

        // 최초 갱신을 위해서 호출
        ChangeScene(nTapStateTableArray[0, 0]);
    }
    void Start()
    {
        // 처음 시작 장면 설정
        ChangeScene("MTutorialFirstTapState");
    }
    void Update()
    {
        base.Update();

        // 갱신함수 호출
        ChangeAutoState();

        // Tap 상태 출력
        ChangeAutoTapState();
    }
    void OnDestroy()
    {
        
    }
    /// <summary>
    /// Finds the first table row whose three key columns match nKeyStatesArray and switches to that
    /// row's last column; with no match scene 0 is used.
    /// </summary>
    void ChangeAutoState()
    {
        int nTableColCount = nTapStateTableArray.GetLength(1);      // 상태의 렬수
        int nTableRowCount = nTapStateTableArray.GetLength(0);      // 상태의 행수
        int nPerCount = 0;

        for (int i = 0; i < nTableRowCount; i++)
        {
            nPerCount = 0;
            for (int j = 0; j < nTableColCount - 1; j++)
            {
                // 테이블 참조와 현재 상태가 맞는 기지 확인
                if (nTapStateTableArray[i, j] == nKeyStatesArray[j])
                {
                    ++nPerCount;
                }

                // 현재 상태가 같으면 테이블을 참조하여 상태를 변환해 준다.
                if (nPerCount == nTableColCount-1)
                {
                    ChangeScene(nTapStateTableArray[i, nTableColCount - 1]);
                    return;
                }
            }
        }
        
        // 아무런 키를 안누르면 처음 상태
        ChangeScene(nTapStateTableArray[0, nTableColCount - 1]);
    }
    /// <summary>
    /// Raises the selected tab's button and text above the others; unselected tabs go to depth -1
    /// and 0.
    /// </summary>
    void ChangeAutoTapState()
    {
        bool bActive = true;

        for (int i = 0; i < pTapBtn_Sprite.Length; i++)
        {
            bActive = bChkTapstate[i];

            // 뎁스 조절 갱신 함수
            if (bActive == false)
            {
                pTapBtn_Sprite[i].depth = -1;
                pTapBtnText_Sprite[i].depth = 0;
                continue;
            }

            if (bActive != true)
            {
                continue;
            }

            pTapBtn_Sprite[i].depth = 3;
            pTapBtnText_Sprite[i].depth = 4;
        }
    }
    #endregion
    #region [키입력]
    // 갱신에 필요한 키 입력은 갱신전에 함수 호출을 해서 변환자리에서만 탄다.
    // 키입력 변환 함수
    public void ChangeTapState(E_M_TAP_KEY_STATE eKeyState)
    {
        switch (eKeyState)
        {
            case E_M_TAP_KEY_STATE.E_M_TAP_KEY_FIRST:
                {
                    eDir = E_M_TAP_KEY_STATE.E_M_TAP_KEY_FIRST;
                    break;
                }
            case E_M_TAP_KEY_STATE.E_M_TAP_KEY_SECOND:
                {
                    eDir = E_M_TAP_KEY_STATE.E_M_TAP_KEY_SECOND;
                    break;
                }
            case E_M_TAP_KEY_STATE.E_M_TAP_KEY_THIRD:
                {
                    eDir = E_M_TAP_KEY_STATE.E_M_TAP_KEY_THIRD;
                    break;
                }
            default:
                {
                    break;
                }
        }
    }
    // Btn
    void FirstTapBtnOnClick()
    {
        bChkTapstate[0] = true;
        bChkTapstate[1] = false;
        bChkTapstate[2] = false;

        nKeyStatesArray[0] = 1;
        nKeyStatesArray[1] = 0;
        nKeyStatesArray[2] = 0;
    }
    void SecondTapBtnOnClick()
    {
        bChkTapstate[0] = false;
        bChkTapstate[1] = true;
        bChkTapstate[2] = false;
        
        nKeyStatesArray[0] = 0;
        nKeyStatesArray[1] = 1;
        nKeyStatesArray[2] = 0;
    }
    void ThirdTapBtnOnClick()
    {
        bChkTapstate[0] = false;
        bChkTapstate[1] = false;
        bChkTapstate[2] = true;

        nKeyStatesArray[0] = 0;
        nKeyStatesArray[1] = 0;
        nKeyStatesArray[2] = 1;
    }
    // ArrawBtn
    public void OnLeftBtnOnClick()
    {
        bArrawBtnClick[0] = true;
    }
    public void OnRightBtnOnClick()
    {
        bArrawBtnClick[1] = true;
    }
    #endregion
}
