/*
 * Registers a monster start point with the current stage. It reads its grid cell from its parent
 * objects' names, stores the cell, direction and distance in a start slot, and adds a direction
 * arrow prefab as a child.
 */
using UnityEngine;

public class DStartPrefab : MonoBehaviour
{
    public int                  nStartNum = 1;
    public E_D_MOVE_DIR         eMoveDir;
    public int                  nMoveDist;
    public int                  nXIndex;
    public int                  nYIndex;
    

	// Use this for initialization
	void Start () 
    {
        // Name characters are turned into digits by subtracting 48, the code of '0'. A parent
        // named "Tile07" gives column 7, and a grandparent named "Tile3Line" gives row 3.
        char[] Index = transform.parent.name.ToCharArray(4, 2);
        nXIndex = (Index[0]-48)*10 + (Index[1]-48);
        Index = transform.parent.parent.name.ToCharArray(4, 1);
        nYIndex = Index[0] - 48;

        // nStartNum is 1-based, so start 1 fills slot 0 of both stage arrays.
        HSingleton<DCurStageMng>.I.stStartInfo[nStartNum - 1] = new stRoadInfo(nXIndex, nYIndex, (int)eMoveDir, nMoveDist);

        HSingleton<DCurStageMng>.I.CreateMonsterParentArr[nStartNum-1] = gameObject;
        int nYoffset = 0;
        int nXoffset = 0;
        Vector3 stAngle = Vector3.zero;
        // Each direction sets its own offset and rotation for the arrow. Left is mirrored around
        // y, and up and down are rotated 90 degrees either way.
        switch (eMoveDir)
        {
            case E_D_MOVE_DIR.E_D_DIR_LEFT:
                nXoffset = -10;
                stAngle.y = 180;
                break;
            case E_D_MOVE_DIR.E_D_DIR_RIGHT:
                nXoffset = 40;
                break;
            case E_D_MOVE_DIR.E_D_DIR_UP:
                nXoffset = 5;
                stAngle.z = 90;
                break;
            case E_D_MOVE_DIR.E_D_DIR_DOWN:
                nXoffset = 45;
                nYoffset = -40;
                stAngle.z = -90;
                break;
        }
        
        GameObject obj = HSingleton<HPrefabMng>.I.CreatePrefab(this.gameObject, E_H_RESOURCELOAD.E_4_GameScene, "1_Tile/DArrowDirPrefab", new Vector3(nXoffset, nYoffset, 0.0f), Vector3.one, "DArrowPrefab" + nStartNum);

        obj.transform.localEulerAngles = stAngle;
    }
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    void OnDestroy()
    {
    }
}
