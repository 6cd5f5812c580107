/*
 * Holds no behaviour: Start and Update both have empty bodies.
 */
using System.Security.Cryptography;
using UnityEngine;

public class MMeteoraEffect : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
