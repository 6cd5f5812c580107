// Stand-in for NGUI's UIPlaySound: plays nothing here (no audio); keeps the volume the game sets.
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
	public float volume = 1f;
}
