/*
 * Drives a destructible grid object: a plain tile, a money object or the boss castle. Start reads
 * its grid cell from the hierarchy, sets hit points by footprint size or theme, and builds an HP
 * bar and an idle tween. It also derives a sprite key that is later used as a mission counter.
 * Each Update watches the hit points, showing the bar for a short time after damage. At zero it
 * runs DestroyAfterCreate, which spawns hidden bombs, time bonuses or towers, or else blank cells.
 * That step also pays money, updates the stage's mission counters and removes the tile from the
 * stage list before the object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class DTile : DObjectState
{
    public string[]     m_sCreateObject;
    public int          m_nXIndex;
    public int          m_nYIndex;
    
    public E_D_MOVE_DIR eMoveDir;
    public int          nMoveDist;
    
    
    private double      dHPVisibleTime = 0;
    private int         nBasicHP;
    private bool        bIsHit;
    public bool         bIsMoneyObj;
    
    public string       sTileSpriteName = string.Empty;
    public UIProgressBar HpBarProgress;

	// Use this for initialization
    // 오브젝트의 이름을 정함
	void Start () 
    {
        char[] Index;
        string name = transform.parent.name;

        // The column comes from two digits of the grandparent's name and the row from one digit
        // one level higher. These must be read before the reparenting below changes the hierarchy.
        Index = transform.parent.parent.name.ToCharArray(4, 2);
        m_nXIndex = (Index[0] - 48) * 10 + (Index[1] - 48);
        Index = transform.parent.parent.parent.name.ToCharArray(4, 1);
        m_nYIndex = Index[0] - 48;
        
        // Non-road objects have their root moved under the stage's crash offset transform. The
        // cell indices are already stored, so the tile still knows where it sat.
        if (!name.Contains("Road"))
        {
            transform.parent.parent = HSingleton<DCurStageMng>.I.CrashOffsetTrans;
        }

        int nSize = nWidthSize * nHeightSize;

        if (transform.parent.name.Contains("Money"))
        {
            transform.parent.FindChild("Sprite").GetComponent<UISprite>().aspectRatio = 1;
        }

        // Hit points are chosen by footprint area: 1, 2 or 4 cells. Other areas, and castles, keep
        // the hit points already set.
        if (!transform.parent.name.Contains("Castle"))
        {
            switch ( nSize )
            {
                case 1:
                    nHP = HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_1X1HP);
                    break;
                case 2:
                    nHP = HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_2X1HP);
                    break;
                case 4:
                    nHP = HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_2X2HP);
                    break;
            }
            
        }


        base.Start();

        if ( transform.parent.name.Contains("Castle") )
        {
            HSingleton<DCurStageMng>.I.BossLifeState = this;
            HSingleton<DCurStageMng>.I.bIsCreateBoss = true;
            
            // The castle gains 2500 HP for each theme after the first, so theme 3 adds 5000. This
            // total also becomes the maximum for the bar ratio.
            nHP += (HSingleton<HMng>.I.GetThemeNum(HSingleton<HMng>.I.nPlayingStage) - 1) * 2500;
            
            nMaxHP = nHP;
            
            if (HpBarProgress == null)
            {

                HpBarProgress = transform.parent.FindChild("HPUI2").GetComponent<UIProgressBar>();
                
            }
            
            
            HpBarProgress.gameObject.SetActive(false);
        }
        else
        {
            // Obejct atk motion
            TweenPosition atkAni = transform.parent.FindChild("Sprite").gameObject.AddComponent<TweenPosition>();
            // A ping-pong ease between y -1 and +1 makes the sprite bob. The random 1 to 2 second
            // duration keeps neighbouring tiles out of step.
            atkAni.style = UITweener.Style.PingPong;
            atkAni.from = new Vector3(0, -1, 0);
            atkAni.to = new Vector3(0, +1, 0);
            atkAni.duration = Random.Range(1.0f, 2.0f);
            atkAni.method = UITweener.Method.EaseInOut;
            // The HP bar prefab is picked by width, "HPUI1" or "HPUI2", and offset 25 units per
            // cell of width.
            HpBarProgress = HSingleton<HPrefabMng>.I.CreateOverlapPrefab(transform.parent.gameObject, E_H_RESOURCELOAD.E_4_GameScene, "5_UI/HPUI" + nWidthSize, new Vector3(25 * (nWidthSize), 0, 0), Vector3.one).GetComponent<UIProgressBar>();
                
            HpBarProgress.gameObject.SetActive(false);
            
        }
        // The starting snapshot that Update compares against to detect damage.
        nBasicHP = nHP;

        bIsHit = false;

        UISprite thisSprite = transform.parent.FindChild("Sprite").GetComponent<UISprite>();

        // For object sprites other than "7_Object", single digits at 5, 3 and 1 characters from
        // the end give theme, level and tone. A name ending "2_1_3" gives 2, 1 and 3 for the table
        // lookup.
        if (thisSprite.spriteName.Contains("7_Object") == false && thisSprite.spriteName.Contains("Object"))
        {
            int themeNumTemp = int.Parse(thisSprite.spriteName.Substring(thisSprite.spriteName.Length - 5, 1));
            int tempLevel = int.Parse(thisSprite.spriteName.Substring(thisSprite.spriteName.Length - 3, 1));
            int tempTone = int.Parse(thisSprite.spriteName.Substring(thisSprite.spriteName.Length - 1, 1));
            sTileSpriteName = HSingleton<DValueTableMng>.I.GetTileName(HSingleton<HMng>.I.nPlayingStage, themeNumTemp, tempLevel, tempTone);
        }
        else if ( thisSprite.spriteName.Contains("Object") == false )
        {
            // Sprites without "Object" in their name are counted as the castle.
            sTileSpriteName = "Castle";
        }
        else
        {
            // For "7_Object" sprites the digit 5 characters from the end picks the size: 2 gives
            // "BigMoney", anything else "SmallMoney".
            int sizetemp = int.Parse(thisSprite.spriteName.Substring(thisSprite.spriteName.Length - 5, 1));

            if (sizetemp == 2)
            {
                sTileSpriteName = "Big";
            }
            else
            {
                sTileSpriteName = "Small";
            }

            sTileSpriteName += "Money";
        }
    }

	// Update is called once per frame
	void Update () 
    {
        // Destruction runs the spawn and mission step first, then the effect and sound at the
        // centre, then destroys the root. The early return skips base.Update for an object already
        // being destroyed.
        if (nHP <= 0)
        {
            // Clears the stage's forced target when it is this object, so nothing keeps aiming at
            // a destroyed tile.
            if (HSingleton<DCurStageMng>.I.CompulsionTargetObj == this.gameObject)
            {
                HSingleton<DCurStageMng>.I.CompulsionTargetObj = null;
            }
            DestroyAfterCreate();
            HSingleton<DCurStageMng>.I.SetDieEffect(getCenPos());
            // sound
            DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_OBJECTBOOM);
            Destroy(transform.parent.gameObject);
            return;
        }
        else
        {
            if (HpBarProgress != null)
            {
                // Any change from the snapshot counts as a hit. The current game time is recorded
                // and the snapshot is moved up, so each new hit restarts the display window.
                if (nBasicHP != nHP)
                {
                    dHPVisibleTime = DGameTimer.I.DefaultGameTime;
                    nBasicHP = nHP;
                    bIsHit = true;
                }
                
                // The bar stays visible while the recorded time minus the current time is under 3.
                // A record of 60 with a current time of 58 gives 2, so it shows; at 56.5 the
                // difference is 3.5, so it hides and the hit flag clears. The fill is a ratio, for
                // example 150 / 300 = 0.5.
                if (dHPVisibleTime - DGameTimer.I.DefaultGameTime < 3 && bIsHit)
                {
                    HpBarProgress.gameObject.SetActive(true);
                    HpBarProgress.value = (float)nHP / (float)nMaxHP;
                }
                else
                {
                    HpBarProgress.gameObject.SetActive(false);
                    bIsHit = false;
                }
            }
        }

        base.Update();
	}

    void OnDestroy()
    {
        // The HP bar was created as an overlap prefab, so it is released through the same manager.
        if (HSingleton<HPrefabMng>.I != null)
        {
            HSingleton<HPrefabMng>.I.DestroyOverlapPrefab(HpBarProgress.gameObject);
        }
        
        // When the active target display is tied to this tile, it is moved up one level in the
        // hierarchy and hidden.
        if (HSingleton<DCurStageMng>.I.TargetDisplayGame != null && HSingleton<DCurStageMng>.I.TargetDisplayGame.gameObject.activeSelf && HSingleton<DCurStageMng>.I.CompulsionTargetObj == this )
        {
            HSingleton<DCurStageMng>.I.TargetDisplayGame.transform.parent = HSingleton<DCurStageMng>.I.TargetDisplayGame.transform.parent.parent;
            HSingleton<DCurStageMng>.I.TargetDisplayGame.gameObject.SetActive(false);
        }
    }

    void DestroyAfterCreate()
    {
        // An empty create list means a plain clear, handled in the else branch below. Otherwise
        // each entry is spawned in order.
        if (m_sCreateObject.Length != 0)
        {
            for (int i = 0; i < m_sCreateObject.Length; ++i)
            {
                // A bomb takes this tile's own cell, with its blast range from the entry's last
                // digit. A blank object is added to the same cell and the Bomb mission count goes
                // up.
                if (m_sCreateObject[i].Contains("Bomb"))
                {
                    
                    GameObject parent = GameObject.Find("Tile" + m_nYIndex + "Line").transform.FindChild("Tile" + m_nXIndex.ToString("00")).gameObject;
                    int nBombTemp = int.Parse(m_sCreateObject[i].Substring(m_sCreateObject[i].Length - 1, 1));
                    DBomb bomb = HSingleton<HPrefabMng>.I.CreatePrefab(parent, E_H_RESOURCELOAD.E_4_GameScene, "1_Tile/D1x1_BombPrefab", 0f, "D1x1_BombPrefab" + m_nYIndex.ToString() + m_nXIndex.ToString()).transform.FindChild("MotionState").GetComponent<DBomb>();
                    HSingleton<HPrefabMng>.I.CreatePrefab(parent, E_H_RESOURCELOAD.E_4_GameScene, "1_Tile/DBlankObjPrefab", 0f, "DBlankObjPrefab" + m_nYIndex.ToString() + m_nXIndex.ToString("00"));
                    
                    bomb.nBombRangeNum = nBombTemp;
                    HSingleton<DCurStageMng>.I.CrashObjectMissionDic["Bomb"]++;
                }
                else if (m_sCreateObject[i].Contains("Time"))
                {
                    int nTempTime = int.Parse(m_sCreateObject[i].Substring(m_sCreateObject[i].Length - 1, 1));
                    // Bonus seconds, the entry's last digit, are only added while game time is
                    // above zero. The popup is destroyed after one second.
                    if (DGameTimer.I.DefaultGameTime > 0)
                    {
                        DGameTimer.I.DefaultGameTime += nTempTime;
                    }
                    HSingleton<DCurStageMng>.I.CrashObjectMissionDic["TimeUp"]++;

                    
                    // UI보여주기
                    Destroy(HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/DTimeUpUI", transform.position, Vector3.one, "DTimeUpUI" + m_nYIndex.ToString() + m_nXIndex.ToString("00")), 1);

                    GameObject parent = GameObject.Find("Tile" + m_nYIndex + "Line").transform.FindChild("Tile" + m_nXIndex.ToString("00")).gameObject;
                    HSingleton<HPrefabMng>.I.CreatePrefab(parent, E_H_RESOURCELOAD.E_4_GameScene, "1_Tile/DBlankObjPrefab", 0f, "DBlankObjPrefab" + m_nYIndex.ToString() + m_nXIndex.ToString("00"));
                }
                else
                {
                    // Other entries are towers, placed at most at index 4. The first tower entry
                    // past that ends the whole loop, including any later bomb or time entries.
                    if (i > 4)
                    {
                        break;
                    }
                    // "?" is replaced in the array by a random tower prefab path from the stage's
                    // random build list.
                    if ( m_sCreateObject[i] == "?" )
                    {
                        int nRandomTemp = Random.Range(0, HSingleton<DCurStageMng>.I.sRandTowerBuildList.Count);
                        m_sCreateObject[i] = "2_Tower/D" + HSingleton<DCurStageMng>.I.sRandTowerBuildList[nRandomTemp] + "Prefab";
                    }



                    // The first tower name contained in the entry gets its mission count raised.
                    // This runs before the bounds check below.
                    for (int j = 0; j < HSingleton<DValueTableMng>.I.sTowerNameInfoArray.Length; ++j)
                    {
                        if ( m_sCreateObject[i].Contains(HSingleton<DValueTableMng>.I.GetTowerNameInfo((E_D_TOWER_NAME_IFNO)j)) )
                        {
                            HSingleton<DCurStageMng>.I.CrashObjectMissionDic[HSingleton<DValueTableMng>.I.GetTowerNameInfo((E_D_TOWER_NAME_IFNO)j)]++;
                            break;
                        }
                    }
                    

                    // Entries fill two columns per row from the tile's cell. Indices 0 to 4 map to
                    // offsets (0,0), (1,0), (0,1), (1,1) and (0,2). Cells off the grid, and empty
                    // entries, are skipped.
                    int nCalcX = i % 2;
                    int nCalcY = i / 2;
                    if (m_nYIndex + nCalcY >= HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_HEIGHT_SIZE) || m_nYIndex + nCalcY < 0
                        || m_nXIndex + nCalcX >= HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_WIDTH_SIZE) || m_nXIndex + nCalcX < 0 || m_sCreateObject[i] == string.Empty)
                    {
                        continue;
                    }
                    Transform parent = GameObject.Find("Tile" + (m_nYIndex + nCalcY) + "Line").transform;
                    GameObject pTileCell = parent.FindChild("Tile" + (m_nXIndex + nCalcX).ToString("00")).gameObject;
                    // The spawned tower's controller is added to the stage's tower list, and a
                    // blank object is also placed on its cell.
                    HSingleton<DCurStageMng>.I.CreateTowerList.Add(HSingleton<HPrefabMng>.I.CreatePrefab(pTileCell, E_H_RESOURCELOAD.E_4_GameScene, m_sCreateObject[i], 0f, m_sCreateObject[i] + (m_nYIndex + nCalcY) + (m_nXIndex + nCalcX)).transform.FindChild("MotionState").GetComponent<DTowerBaseController>());
                    HSingleton<HPrefabMng>.I.CreatePrefab(pTileCell, E_H_RESOURCELOAD.E_4_GameScene, "1_Tile/DBlankObjPrefab", 0f, "DBlankObjPrefab" + (m_nYIndex + nCalcY) + (m_nXIndex + nCalcX).ToString("00"));

                    HSingleton<DCurStageMng>.I.CrashObjectMissionDic["HiddenTower"]++;
                }
            }
        }
        else
        {
            // With nothing to spawn, every in-grid cell of the footprint gets a blank object. A
            // 2x2 tile at column 5, row 3 fills (5,3), (6,3), (5,4) and (6,4).
            for (int i = 0; i < nWidthSize; ++i)
            {
                for (int j = 0; j < nHeightSize; ++j)
                {
                    if (m_nYIndex + j >= HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_HEIGHT_SIZE)|| m_nYIndex + j < 0
                        || m_nXIndex + i >= HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_WIDTH_SIZE) || m_nXIndex + i < 0)
                    {
                        continue;
                    }

                    Transform parent = GameObject.Find("Tile" + (m_nYIndex + j) + "Line").transform;
                    GameObject pTileCell = parent.FindChild("Tile" + (m_nXIndex + i).ToString("00")).gameObject;

                    HSingleton<HPrefabMng>.I.CreatePrefab(pTileCell, E_H_RESOURCELOAD.E_4_GameScene, "1_Tile/DBlankObjPrefab", 0f, "DBlankObjPrefab" + (m_nYIndex + j) + (m_nXIndex + i).ToString("00"));
                }
            }            
        }
        
        // Reward and mission counts apply to every destruction, whatever was spawned. The sprite
        // key is counted only if the dictionary already has it.
        HSingleton<DCurStageMng>.I.AddMoney(nGetMoney, getCenPos());

        if ( HSingleton<DCurStageMng>.I.CrashObjectMissionDic.ContainsKey(sTileSpriteName) )
        {
            HSingleton<DCurStageMng>.I.CrashObjectMissionDic[sTileSpriteName]++;
        }
        
        HSingleton<DCurStageMng>.I.CrashObjectMissionDic["CrashObject"]++;

        if ( sTileSpriteName.Contains("Money") )
        {
            HSingleton<DCurStageMng>.I.CrashObjectMissionDic["Money"]++;
        }

        // Footprint area picks the size category: 4 is large, 2 is middle, 1 is small.
        if ( nWidthSize * nHeightSize == 4 )
        {
            HSingleton<DCurStageMng>.I.CrashObjectMissionDic["LargeObject"]++;
        }
        else if ( nWidthSize * nHeightSize == 2 )
        {
            HSingleton<DCurStageMng>.I.CrashObjectMissionDic["MiddleObject"]++;
        }
        else if ( nWidthSize * nHeightSize == 1 )
        {
            HSingleton<DCurStageMng>.I.CrashObjectMissionDic["SmallObject"]++;
        }

        // Removing the tile from the stage list is the last step.
        HSingleton<DCurStageMng>.I.TileList.Remove(this); 
        
    }
}
