// Stand-in for NGUI's UISpriteAnimation: steps the sprite on the same object through the atlas sprites whose
// names start with namePrefix, framesPerSecond of them a second, once or in a loop.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public bool loop = true;

	string sNamePrefix = string.Empty;
	List<string> listFrames = new List<string>();
	int nIndex = 0;
	float fDelta = 0f;
	bool bActive = true;

	public string namePrefix
	{
		get { return sNamePrefix; }
		set
		{
			if (sNamePrefix == value) return;
			sNamePrefix = value;
			RebuildFrames();
		}
	}

	// Still has frames to show (a loop always has).
	public bool isPlaying
	{
		get { return bActive; }
	}

	// The frame shown, counted from 0.
	public int GetFrameIdx()
	{
		return nIndex;
	}

	// Starts again from the first frame.
	public void Reset()
	{
		bActive = true;
		nIndex = 0;
		fDelta = 0f;
		RebuildFrames();
		if (listFrames.Count > 0) GetComponent<UISprite>().spriteName = listFrames[0];
	}

	// Plays from its first frame, set by its prefab or its owner before this.
	void Start()
	{
		bActive = true;
		RebuildFrames();
	}

	void Update()
	{
		if (!bActive || listFrames.Count == 0 || framesPerSecond <= 0) return;
		float fRate = 1f / framesPerSecond;
		fDelta += Time.deltaTime;
		while (fDelta >= fRate)
		{
			fDelta -= fRate;
			if (nIndex + 1 < listFrames.Count) nIndex++;
			else if (loop) nIndex = 0;
			else
			{
				bActive = false;
				break;
			}
		}
		GetComponent<UISprite>().spriteName = listFrames[nIndex];
	}

	// The frames are the atlas's sprites named namePrefix…, in name order (shorter names first, so "-2" comes before "-10").
	// With no atlas or no such sprite there is nothing to play.
	void RebuildFrames()
	{
		listFrames.Clear();
		UISprite pSprite = GetComponent<UISprite>();
		if (pSprite != null && pSprite.atlas != null)
			foreach (string sName in pSprite.atlas.spriteList)
				if (sName.StartsWith(sNamePrefix)) listFrames.Add(sName);
		listFrames.Sort((a, b) => a.Length != b.Length ? a.Length - b.Length : string.CompareOrdinal(a, b));
		if (listFrames.Count == 0) bActive = false;
		if (nIndex >= listFrames.Count) nIndex = 0;
	}
}
