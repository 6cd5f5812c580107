/*
 * After a one-second fuse, the bomb spawns a pooled explosion effect at its parent's position. It
 * then sets to zero the HP of every tile in the stage list whose grid cell matches an offset of
 * the selected blast pattern, and removes its parent prefab. Start reads the bomb's own grid cell
 * once from the names of its ancestors. Each pattern in stBombRange is walked up to the length
 * stored at the same index of nBombRangeToInt. The cell, the pattern index and the fuse start time
 * are the only state that Start and Update share.
 */
using UnityEngine;

public class DBomb : MonoBehaviour {

    /// <summary>
    /// Set to Time.time in Start; Update compares the current time against it to time the
    /// one-second fuse.
    /// </summary>
    public float fBombTime = 0;

    /// <summary>
    /// Grid column and row of the bomb, parsed from ancestor object names in Start and added to
    /// each pattern offset to find the tiles that are hit.
    /// </summary>
    public int m_nXIndex;
    public int m_nYIndex;
    /// <summary>
    /// Index into both stBombRange and nBombRangeToInt, so it has to be between 0 and 8; any other
    /// value throws when Update reads the arrays.
    /// </summary>
    public int nBombRangeNum;

    /// <summary>
    /// Entry i equals the number of points in stBombRange[i] (16, 25, 21 and so on down to 8), and
    /// Update uses it as the loop bound, so a pattern that gains or loses points needs its count
    /// changed here too.
    /// </summary>
    int[] nBombRangeToInt = new int[] { 16, 25, 21, 24, 25, 35, 21, 20, 8 };

    /// <summary>
    /// Blast patterns as (column, row) offsets from the bomb's cell, one chosen by nBombRangeNum; a
    /// repeated offset only zeroes the same tile again.
    /// </summary>
    Point[][] stBombRange = new Point[][]
    {
       new Point[] {    new Point(0, -1), new Point(0, -2), new Point(-1, -1), new Point(-1, -2),
                        new Point(0, 1),  new Point(0, 2),  new Point(-1, 1),  new Point(-1, 2), 
                        new Point(1, 0),  new Point(2, 0),  new Point(1, -1),  new Point(2, -1), 
                        new Point(-1, 0), new Point(-2, 0), new Point(-1, -1), new Point(-2, -1)},

        new Point[] {    new Point(-2, -2), new Point(-1, -2), new Point(0, -2), new Point(1, -2), new Point(2, -2), 
                         new Point(-2, -1), new Point(-1, -1), new Point(0, -1), new Point(1, -1), new Point(2, -1), 
                         new Point(-2, 0),  new Point(-1, 0),  new Point(0, 0),  new Point(1, 0),  new Point(2, 0), 
                         new Point(-2, 1),  new Point(-1, 1),  new Point(0, 1),  new Point(1, 1),  new Point(2, 1), 
                         new Point(-2, 2),  new Point(-1, 2),  new Point(0, 2),  new Point(1, 2),  new Point(2, 2)}, 

        new Point[] {    new Point(-3, -1), new Point(-2, -1), new Point(-1, -1), new Point(0, -1), new Point(1, -1), new Point(2, -1), new Point(3, -1), 
                         new Point(-3, 0),  new Point(-2, 0),  new Point(-1, 0),  new Point(0, 0),  new Point(1, 0),  new Point(2, 0),  new Point(3, 0), 
                         new Point(-3, 1),  new Point(-2, 1),  new Point(-1, 1),  new Point(0, 1),  new Point(1, 1),  new Point(2, 1),  new Point(3, 1)},
                         
        new Point[] {    new Point(-3, 2),  new Point(-2, 2),  new Point(-1, 2),  new Point(0, 2),  new Point(1, 2),  new Point(2, 2), 
                         new Point(-3, 1),  new Point(-2, 1),  new Point(-1, 1),  new Point(0, 1),  new Point(1, 1),  new Point(2, 1), 
                         new Point(-3, 0),  new Point(-2, 0),  new Point(-1, 0),  new Point(0, 0),  new Point(1, 0),  new Point(2, 0), 
                         new Point(-3, -1), new Point(-2, -1), new Point(-1, -1), new Point(0, -1), new Point(1, -1), new Point(2, -1)},

        new Point[] {    new Point(-2, 2),  new Point(-1, 2),  new Point(0, 2),  new Point(1, 2),  new Point(2, 2), 
                         new Point(-2, 1),  new Point(-1, 1),  new Point(0, 1),  new Point(1, 1),  new Point(2, 1), 
                         new Point(-2, 0),  new Point(-1, 0),  new Point(0, 0),  new Point(1, 0),  new Point(2, 0), 
                         new Point(-2, -1), new Point(-1, -1), new Point(0, -1), new Point(1, -1), new Point(2, -1),
                         new Point(-2, -2), new Point(-1, -2), new Point(0, -2), new Point(1, -2),  new Point(2, -2)},

        new Point[] {    new Point(-2, 3),  new Point(-1, 3),  new Point(0, 3),  new Point(1, 3),  new Point(2, 3), 
                         new Point(-2, 2),  new Point(-1, 2),  new Point(0, 2),  new Point(1, 2),  new Point(2, 2), 
                         new Point(-2, 1),  new Point(-1, 1),  new Point(0, 1),  new Point(1, 1),  new Point(2, 1),
                         new Point(-2, 0),  new Point(-1, 0),  new Point(0, 0),  new Point(1, 0),  new Point(2, 0),
                         new Point(-2, -1), new Point(-1, -1), new Point(0, -1), new Point(1, -1), new Point(2, -1),
                         new Point(-2, -2), new Point(-1, -2), new Point(0, -2), new Point(1, -2), new Point(2, -2),
                         new Point(-2, -3), new Point(-1, -3), new Point(0, -3), new Point(1, -3), new Point(2, -3)},

        new Point[] {    new Point(-1, 2),  new Point(0, 2),  new Point(1, 2),
                         new Point(-2, 1),  new Point(-1, 1),  new Point(0, 1), new Point(1, 1),  new Point(2, 1),
                         new Point(-2, 0),  new Point(-1, 0),  new Point(0, 0), new Point(1, 0),  new Point(2, 0),
                         new Point(-2, -1), new Point(-1, -1), new Point(0, -1), new Point(1, -1), new Point(2, -1),
                         new Point(-1, -2), new Point(0, -2), new Point(1, -2)},

        new Point[] {    new Point(-2, -2), new Point(-1, -2), new Point(0, -2), new Point(1, -2), new Point(2, -2), 
                         new Point(-2, -1), new Point(-1, -1), new Point(0, -1), new Point(1, -1), new Point(2, -1), 
                         new Point(-2, 0),  new Point(-1, 0),  new Point(0, 0),  new Point(1, 0),  new Point(2, 0), 
                         new Point(-2, 1),  new Point(-1, 1),  new Point(0, 1),  new Point(1, 1),  new Point(2, 1)},

        new Point[] {    new Point(0, -2), new Point(1, -2),
                         new Point(0, -1), new Point(1, -1),
                         new Point(0, 0),  new Point(1, 0),
                         new Point(0, 1),  new Point(1, 1)},
    };

    void Start()
    {
        string sIndex = transform.parent.name;
        // The grandparent's name must have decimal digits at positions 4 and 5, or ToCharArray
        // throws; subtracting 48, the character code of '0', turns each digit into its value, so
        // "07" there gives column 0 * 10 + 7 = 7.
        char[] cIndex = transform.parent.parent.name.ToCharArray(4, 2);
        m_nXIndex = ((int)cIndex[0] - 48) * 10 + ((int)cIndex[1] - 48);

        // Only one digit is read, from position 4 of the great-grandparent's name, so the row can
        // only be 0 to 9.
        cIndex = transform.parent.parent.parent.name.ToCharArray(4, 1);
        m_nYIndex = ((int)cIndex[0] - 48);

        // Time.time is scaled game time, so a change to Time.timeScale stretches or shortens the
        // one-second delay.
        fBombTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // 폭발이펙트 생성.

        // 위치 주의 할것.

        if (Time.time - fBombTime >= 1.0f)
        {
            // The effect comes from the shared object pool; when the pool has none to hand out, a
            // pool of five is created for this prefab path and the object it returns is used
            // instead.
            GameObject BombEffect = HSingleton<DObjPoolMng>.I.GetObjPool("8_Effect/" + "DBombEffectPrefab");

            if (BombEffect == null)
            {
                BombEffect = HSingleton<DObjPoolMng>.I.AddObjPool("8_Effect/" + "DBombEffectPrefab", 5);
            }

            if (BombEffect != null)
            {
                BombEffect.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
                // The effect goes under the scene's EffectOffset but is placed at the world
                // position of the bomb's parent, so it appears where the bomb is.
                BombEffect.transform.position = transform.parent.position;
                BombEffect.transform.localScale = Vector3.one;
                BombEffect.SetActive(true);
            }

            // Every tile is checked against every offset of the pattern, so the cost is tile count
            // times pattern length; for pattern 8 with the bomb at column 3, row 2, the hit cells
            // are columns 3 and 4 across rows 0 to 3.
            for (int nTileIndex = 0; nTileIndex < HSingleton<DCurStageMng>.I.TileList.Count; nTileIndex++)
            {
                for (int nBombIndex = 0; nBombIndex < nBombRangeToInt[nBombRangeNum]; nBombIndex++)
                {
                    // 타일의 X값이랑 Player X값이랑 더한값이 같고, Y값도 더한 값이 같으면 
                    if (HSingleton<DCurStageMng>.I.TileList[nTileIndex].m_nXIndex == m_nXIndex + stBombRange[nBombRangeNum][nBombIndex].nX &&
                        HSingleton<DCurStageMng>.I.TileList[nTileIndex].m_nYIndex == m_nYIndex + stBombRange[nBombRangeNum][nBombIndex].nY)
                    {
                        // HP is set straight to 0 rather than reduced, so every tile in range is
                        // cleared whatever HP it had left.
                        HSingleton<DCurStageMng>.I.TileList[nTileIndex].nHP = 0;
                    }
                }
            }
            // The parent, not just this component's object, is handed to the prefab manager, so
            // the bomb and the object that holds it go together.
            HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.gameObject);
        }
    }


    /// <summary>
    /// Grid offset pair used only by the blast patterns; nX is added to the column and nY to the
    /// row.
    /// </summary>
    private struct Point
    {
        public int nX;
        public int nY;

        public Point(int _nX, int _nY)
        {
            nX = _nX;
            nY = _nY;
        }
    }
}
