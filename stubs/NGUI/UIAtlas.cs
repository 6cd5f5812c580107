// Stand-in for NGUI's UIAtlas: the art is missing, so an atlas is only the names of its sprites (set by its prefab file).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<string> spriteList = new List<string>();
}
