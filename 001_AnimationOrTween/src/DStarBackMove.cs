/*
 * Sets this object's x to MainMoveCheck's x divided by fMoveValue and keeps y and z from Start;
 * e.g. -390 / 19.5 = -20.
 */
using System.Security.Cryptography;
using UnityEngine;

public class DStarBackMove : MonoBehaviour
{
    public Transform MainMoveCheck;
    public float fMoveValue = 19.5f;

    private Vector3 vPos;

    void Start()
    {
        vPos = transform.localPosition;
    }

    void Update()
    {
        vPos.x = MainMoveCheck.transform.localPosition.x / fMoveValue;
        transform.localPosition = vPos;
    }
}
