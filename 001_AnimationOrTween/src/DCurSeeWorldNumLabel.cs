/*
 * Eases Number_Game's local y each frame toward a step set by how far MainMoveCheck has moved
 * left, 43.5 units per step above a base of 3.
 */
using System.Security.Cryptography;
using UnityEngine;

public class DCurSeeWorldNumLabel : MonoBehaviour
{
    public GameObject Number_Game;
    public Transform MainMoveCheck;
    public float[] fXArray;

    private int nState = 0;

    void Start()
    {

    }

    void Update()
    {
        // nState becomes the last index whose threshold the negated x exceeds, and keeps its old
        // value when none does; e.g. index 2 targets 3 + 87 = 90.
        for (int i = 0; i < fXArray.Length; i++)
        {
            if (-MainMoveCheck.transform.localPosition.x > fXArray[i])
            {
                nState = i;
            }
        }

        Vector3 vPos = Number_Game.transform.localPosition;
        vPos.y = Mathf.SmoothStep(vPos.y, 3 + (43.5f * nState), 20 * Time.deltaTime);
        Number_Game.transform.localPosition = vPos;
    }

}
