/*
 * Popup attached to a tile at (nXIndex, nYIndex). It lays out one button per entry of
 * m_CreateTowerList, except the last entry, in one or two rows. Awake builds the buttons once, and
 * OnEnable (which runs after Awake) moves the rows above or below the tile. CreateTower,
 * CreateRandomTower and RandomTower spawn content under a tile and then play the close animation;
 * the tower-building methods also record the new tower's controller in CreateTowerList.
 */
using UnityEngine;

public class DCreateTowerUIPrefab : MonoBehaviour {

    public GameObject[] LineGame;
    public int nXIndex;
    public int nYIndex;
    public Animator pAnimator;
    private int nCreateTowerCount; // 생성 할, 타워


    public Transform TopOffsetTrans;
    public Transform BottomOffsetTrans;

    void OnEnable()
    {
        Transform ActiveOffset;
        int nRate = 0;

        // Rows go below the tile for the first two tile rows (nYIndex up to 1). They also go below
        // on row 2 when the list has more than 4 entries and so needs two rows. Everywhere else
        // they go above.
        if ( nYIndex <=1 || (HSingleton<DCurStageMng>.I.m_CreateTowerList.Count> 4 && nYIndex == 2))
        {
            ActiveOffset = BottomOffsetTrans;
            nRate = -70;
        }
        else
        {
            ActiveOffset = TopOffsetTrans;
            nRate = 70;
        }
            
        // The offset is reset before the edge shift, so repeated enables do not add the 30-unit
        // nudge twice.
        ActiveOffset.localPosition = Vector3.zero;
        
        if (HSingleton<DCurStageMng>.I.m_CreateTowerList.Count >= 3)
        {
            if (nXIndex == 0)
            {
                // On the first and last columns, the popup is pushed 30 units inward, toward the
                // middle of the board.
                ActiveOffset.localPosition += (Vector3.right * 30.0f);
            }
            else if (nXIndex == HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_WIDTH_SIZE) - 1)
            {
                ActiveOffset.localPosition += Vector3.left * 30.0f;
            }
        }
        

        for (int i = 0; i < LineGame.Length; ++i)
        {
            LineGame[i].transform.parent = ActiveOffset;
            // Rows are stacked away from the tile. Going down, row 0 sits at y -70 and row 1 at y
            // -140.
            LineGame[i].transform.localPosition = new Vector3(0, nRate * (i+1), 0);
        }
    }

    void OnDisable()
    {

    }

    void Awake()
    {
        CreateUI();   
    }

	// Use this for initialization
	void Start ()
    {
        GetComponent<UIPanel>().depth = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CloseUI()
    {
        pAnimator.Play("ScaleDownAni");
    }

    private void CreateUI()
    {
        // The last list entry is never given a button. For example, a list of 4 entries yields
        // temp 3.
        int temp = HSingleton<DCurStageMng>.I.m_CreateTowerList.Count - 1;
        if (temp <= 4 )
        {
            Vector3 vec = Vector3.zero;
            // A single row is centred with 60-unit spacing. For temp 3, fStartPos is -60 and the
            // buttons sit at -60, 0 and 60.
            float fStartPos = -30 * (temp- 1);
            for (int i = 0; i < temp; i++)
            {
                vec.x = fStartPos + (60 * i);
                HSingleton<HPrefabMng>.I.CreatePrefab(LineGame[0].name, E_H_RESOURCELOAD.E_4_GameScene,
                    "5_UI/TowerBtn/D" + HSingleton<DCurStageMng>.I.m_CreateTowerList[i] + "BtnPrefab", vec, 
                    Vector3.one, HSingleton<DCurStageMng>.I.m_CreateTowerList[i], string.Empty);
            }
        }
        else
        {
            Vector3 vec = Vector3.zero;
            // Two rows hold 4 buttons each for up to 8 buttons; beyond that, each row holds temp/2
            // rounded up. For example, temp 11 gives 6 per row.
            int nLineCount = (temp <= 8 ? 4 : (temp % 2 == 0) ?  temp / 2 : (temp+1) /2);
            for (int i = 0; i < 2; i++)
            {
                // Both rows start at the same x, so a short second row is left-aligned rather than
                // centred. With temp 7, row 1 sits at -90, -30 and 30.
                float fStartPos = -30 * (nLineCount - 1);
                for(int j = 0; j < nLineCount;++j)
                {
                    // Returning here ends both loops once the flattened index reaches temp. With
                    // temp 7, index 7 is the first to stop.
                    if (HSingleton<DCurStageMng>.I.m_CreateTowerList.Count - 1 <= (i * nLineCount) + j) return;

                    vec.x = fStartPos + (60 * j);
                    HSingleton<HPrefabMng>.I.CreatePrefab(LineGame[i].name, E_H_RESOURCELOAD.E_4_GameScene,
                    "5_UI/TowerBtn/D" + HSingleton<DCurStageMng>.I.m_CreateTowerList[(i * nLineCount) + j] + "BtnPrefab", vec, Vector3.one,
                        HSingleton<DCurStageMng>.I.m_CreateTowerList[(i * nLineCount) + j], string.Empty);
                }
                
            }
        }
        

    }

    public void CreateTower(string sPrefabName)
    {
        // The tile is found by name: "Tile" + nYIndex + "Line", then a child "Tile" with a
        // two-digit column. Column 7 gives "Tile07".
        GameObject TempGame = GameObject.Find("Tile"+nYIndex + "Line").transform.FindChild("Tile"+ nXIndex.ToString("00")).gameObject;
        HSingleton<DCurStageMng>.I.CreateTowerList.Add(HSingleton<HPrefabMng>.I.CreatePrefab(TempGame, E_H_RESOURCELOAD.E_4_GameScene,
                                sPrefabName, 0, sPrefabName + nYIndex + nXIndex, string.Empty).transform.FindChild("MotionState").GetComponent<DTowerBaseController>());
        // The discount flag is set on every build from this popup, before it closes.
        HSingleton<DCurStageMng>.I.bIsHeartDiscount = true;
        CloseUI();
    }

    public void CreateRandomTower(GameObject ParentGame, string sPrefabName)
    {
        // This reads the two column digits at positions 4–5 of the tile name. Subtracting 48 ('0')
        // turns "Tile07" into 0*10+7 = 7.
        char[] arrIndexDigits = ParentGame.name.ToCharArray(4, 2);

        int nXIndex = ((arrIndexDigits[0]-48) * 10) + (arrIndexDigits[1] - 48);

        arrIndexDigits = ParentGame.transform.parent.name.ToCharArray(4, 1);

        // The row digit is taken from position 4 of the parent name, so "Tile2Line" gives 2. These
        // locals shadow the fields and are used only to name the spawned object.
        int nYIndex = arrIndexDigits[0] - 48;

        HSingleton<DCurStageMng>.I.CreateTowerList.Add(HSingleton<HPrefabMng>.I.CreatePrefab(ParentGame, E_H_RESOURCELOAD.E_4_GameScene,
                                sPrefabName, 0, sPrefabName + nYIndex + nXIndex, string.Empty).transform.FindChild("MotionState").GetComponent<DTowerBaseController>());
        HSingleton<DCurStageMng>.I.bIsHeartDiscount = true;
        CloseUI();
    }

    public void RandomTower()
    {
        GameObject TempGame = GameObject.Find("Tile" + nYIndex + "Line").transform.FindChild("Tile" + nXIndex.ToString("00")).gameObject;
        // The effect is spawned under the tile at z -20 and scale 40,40,1. Its tile is stored in
        // ParentTransform before it is re-parented to TowerOffsetTrans.
        DFXEffectEvent pFX = HSingleton<HPrefabMng>.I.CreatePrefab(TempGame, E_H_RESOURCELOAD.E_4_GameScene,
                                "2_Tower/DRandomTowerPrefab", new Vector3(0,0,-20), new Vector3(40,40,1) , "DRandomTowerPrefab" + nYIndex + nXIndex, string.Empty).GetComponent<DFXEffectEvent>();

        pFX.ParentTransform = TempGame.transform;
        pFX.transform.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;
        CloseUI();
    }
}
