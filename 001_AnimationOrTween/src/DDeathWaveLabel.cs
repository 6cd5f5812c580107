/**@file		DDeathWaveLabel.cs
 * @brief		스테이지 클리어 관련 클래스
 */
using UnityEngine;

/// <summary>
/// Holds a label reference only; no behaviour of its own.
/// </summary>
public class DDeathWaveLabel : MonoBehaviour
{
    public      UILabel pLabel;

    void Start()
    {
    }

    void Update()
    {
    }
}
