/*
 * On start, reads a grid cell from the names of its parent and grandparent and records it in the
 * stage's move road list. It then spawns a panda prefab for the user's character and a life prefab
 * beside it, placed by eDir.
 */
using UnityEngine;

public class DEndCarrotCreatePrefab : MonoBehaviour 
{
    public int nXIndex;
    public int nYIndex;
    public E_H_DIR eDir;
    // Use this for initialization
    void Start ()
    {
		string Name = transform.parent.name;
		// Name characters at index 4 and 5 are read as two decimal digits, so "12" there gives
		// nXIndex 12; a name shorter than six characters makes ToCharArray throw.
		char[] correctIndex = transform.parent.name.ToCharArray(4, 2);
		nXIndex = (correctIndex[0] - '0') * 10;
		nXIndex += (correctIndex[1] - '0');

        // Only one digit is read here, so nYIndex stays in 0 to 9.
        correctIndex = transform.parent.parent.name.ToCharArray(4, 1);
        nYIndex = (correctIndex[0] - '0');

        stRoadInfo Info = new stRoadInfo(nXIndex, nYIndex, -1, 0);
        HSingleton<DCurStageMng>.I.m_MoveRoadList.Add(Info);

        // The prefab path number comes from the user's character, so each character loads its own
        // panda prefab.
        HSingleton<HPrefabMng>.I.CreatePrefab(this.gameObject, E_H_RESOURCELOAD.E_4_GameScene, "6_Panda/DPanda" + HSingleton<HMng>.I.GetIntentionIndexCalc(HSingleton<HMng>.I.UserTable.character) + "Prefab", 0f, "DPandaPrefab", string.Empty);
        
        // Any eDir outside these four cases spawns no life prefab. Up and down use x 27.5, midway
        // between the left and right x values of -25 and 75.
        switch (eDir)
        {
            case E_H_DIR.E_LEFT:
                // The parent is named by the panda clone spawned just above, so this must run
                // after that call.
                HSingleton<HPrefabMng>.I.CreatePrefab("DPandaPrefab(Clone)", E_H_RESOURCELOAD.E_4_GameScene, "6_Panda/DPandaLifePrefab", new Vector3(-25f, -10f, 0), Vector3.one, "DPandaLifePrefab", string.Empty);
                break;
                
            case E_H_DIR.E_RIGHT:
                HSingleton<HPrefabMng>.I.CreatePrefab("DPandaPrefab(Clone)", E_H_RESOURCELOAD.E_4_GameScene, "6_Panda/DPandaLifePrefab", new Vector3(75, -10f, 0), Vector3.one, "DPandaLifePrefab", string.Empty);
                break;
                
            case E_H_DIR.E_UP:
                HSingleton<HPrefabMng>.I.CreatePrefab("DPandaPrefab(Clone)", E_H_RESOURCELOAD.E_4_GameScene, "6_Panda/DPandaLifePrefab", new Vector3(27.5f, 35f, 00), Vector3.one, "DPandaLifePrefab", string.Empty);
                break;
                
            case E_H_DIR.E_DOWN:
                HSingleton<HPrefabMng>.I.CreatePrefab("DPandaPrefab(Clone)", E_H_RESOURCELOAD.E_4_GameScene, "6_Panda/DPandaLifePrefab", new Vector3(27.5f, -55, 00), Vector3.one, "DPandaLifePrefab", string.Empty);
                break;
    
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
