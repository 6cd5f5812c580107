/*
 * Converts a road piece's local position into grid column and row indices when the game scene
 * starts. If the piece is marked as a turn, it registers that cell's direction and distance with
 * the current stage's move-road list. It then removes the blank placeholder object on the same
 * cell, found by name, and resizes the piece's first child sprite to fit the theme of the stage
 * being played.
 */
using UnityEngine;

public class DRoad : MonoBehaviour
{
    public E_D_MOVE_DIR     eMoveDir;
    public int              nMoveDist;
    public int              nXIndex;
    public int              nYIndex;
    
    public bool             bIsTurn;

	// Use this for initialization
	void Start () 
    {
        // Outside the "4_GameScene" level nothing is computed, so the indices keep their
        // serialized values and nothing is registered.
        if (Application.loadedLevelName != "4_GameScene")
        {
            return;
        }

        // The x position is shifted by 300 so the grid starts at zero, then raised to the next
        // multiple before dividing. With a move value of 50, x = -275 gives 25, which becomes 50
        // and column 1.
        int nX = (int)(transform.localPosition.x + 300);
        if ( nX % 50 != 0 )
        {
            if ( (int)transform.localPosition.x < 0 )
            {
                nX += 50 - nX % HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_MOVEVALUE);
            }
            else
            {
                nX += 50 - nX % HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_MOVEVALUE);   
            }
        }

        nXIndex = nX / HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_MOVEVALUE);
        

        // Same scheme for y with a shift of 120, giving a bottom-up row count before the flip
        // below.
        int nY = (int)(transform.localPosition.y + 120);
        if ( nY % 50 != 0 )
        {
            // Rounds nY up to the next multiple, as for x; the remainder check below then finds none.
            nY += 50 - nY % HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_MOVEVALUE);
        }
        int nTemp = nY % HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_MOVEVALUE);
        if (nTemp != 0)
        {
            nY += HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_MOVEVALUE) - nTemp;
        }
        nYIndex = nY / HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_MOVEVALUE);
        // Flips the row so index 0 is the top line: with a height of 8, a bottom-up index of 1
        // becomes row 6.
        nYIndex = HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_HEIGHT_SIZE) - nYIndex - 1;

        // Only turn pieces are recorded as waypoints, so straight road never enters the stage's
        // move-road list.
        if (bIsTurn)
        {
            stRoadInfo stCreateRoadInfo = new stRoadInfo(nXIndex, nYIndex, (int)eMoveDir, nMoveDist);
            HSingleton<DCurStageMng>.I.m_MoveRoadList.Add(stCreateRoadInfo);
        }


        // The name is the row, then the column padded to two digits, plus Unity's "(Clone)"
        // suffix, matching the blank objects DTile spawns on cleared cells.
        HSingleton<HPrefabMng>.I.DestroyPrefab("DBlankObjPrefab" + nYIndex + nXIndex.ToString("00") + "(Clone)");

        // 이미지 수정
        UISprite thisSprite = transform.GetChild(0).GetComponent<UISprite>();
        
        // Themes other than 1 to 3 leave the sprite size as authored; in themes 2 and 3 sprites
        // whose names contain "TC" get a different shape.
        switch (HSingleton<HMng>.I.GetThemeNum(HSingleton<HMng>.I.nPlayingStage))
        {
            case 1:
                {
                    thisSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
                    thisSprite.width = 55;
                    thisSprite.height = 55;
                }
                break;

            case 2:
                {
                    if (thisSprite.spriteName.Contains("TC"))
                    {
                        thisSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
                        thisSprite.width = 50;
                        thisSprite.height = 54;
                    }
                    else
                    {
                        thisSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
                        thisSprite.width = 50;
                        thisSprite.height = 50;
                    }
                }
                break;

            case 3:
                {
                    if (thisSprite.spriteName.Contains("TC"))
                    {
                        thisSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
                        thisSprite.width = 54;
                        thisSprite.height = 54;
                    }
                    else
                    {
                        thisSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
                        thisSprite.width = 54;
                        thisSprite.height = 50;
                    }
                }
                break;
        }
    }

	// Update is called once per frame
	void Update () 
    {
	}

    void OnDestroy()
    {
    }
}
