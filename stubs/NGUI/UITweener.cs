// Stand-in for NGUI's UITweener: moves a value from its start to its end over duration seconds of game time,
// after delay, shaped by method and repeated by style; when a Once tween ends it turns itself off and says so.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;

	// Told by SendMessage(callWhenFinished) when the tween ends.
	public GameObject eventReceiver;
	public string callWhenFinished;
	// Turned off when the tween ends (an onFinished that the editor set to that object's SetActive(false)).
	public GameObject hideWhenFinished;

	List<Action> listOnFinished = new List<Action>();
	float fFactor = 0f;		// 0 at the start value, 1 at the end value
	int nDirection = 1;		// 1 playing forward, -1 backward (PingPong's way back)
	float fDelayLeft = 0f;
	bool bStarted = false;

	public void AddOnFinished(Action pCallback)
	{
		listOnFinished.Add(pCallback);
	}

	// Plays forward from where the tween is.
	public void Play()
	{
		nDirection = 1;
		enabled = true;
	}

	// Back to the start value; the delay counts again.
	public void ResetToBeginning()
	{
		bStarted = false;
		fFactor = nDirection > 0 ? 0f : 1f;
		Sample(fFactor);
	}

	void Update()
	{
		float fDelta = Time.deltaTime;
		if (!bStarted)
		{
			bStarted = true;
			fDelayLeft = delay;
		}
		if (fDelayLeft > 0f)
		{
			fDelayLeft -= fDelta;
			if (fDelayLeft > 0f) return;
			fDelta = -fDelayLeft;
			fDelayLeft = 0f;
		}

		fFactor += (duration > 0f ? fDelta / duration : 1f) * nDirection;

		if (style == Style.Loop)
		{
			if (fFactor > 1f) fFactor -= Mathf.Floor(fFactor);
		}
		else if (style == Style.PingPong)
		{
			if (fFactor > 1f)
			{
				fFactor = 2f - fFactor;
				nDirection = -1;
			}
			else if (fFactor < 0f)
			{
				fFactor = -fFactor;
				nDirection = 1;
			}
		}
		else if (fFactor > 1f || fFactor < 0f)
		{
			fFactor = Mathf.Clamp01(fFactor);
			Sample(fFactor);
			enabled = false;
			foreach (Action pCallback in listOnFinished.ToArray()) pCallback();
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			if (hideWhenFinished != null) hideWhenFinished.SetActive(false);
			return;
		}
		Sample(fFactor);
	}

	void Sample(float fFactor)
	{
		float fValue = fFactor;
		if (method == Method.EaseIn) fValue = 1f - Mathf.Cos(fFactor * Mathf.PI * 0.5f);
		else if (method == Method.EaseOut) fValue = Mathf.Sin(fFactor * Mathf.PI * 0.5f);
		else if (method == Method.EaseInOut) fValue = 0.5f - 0.5f * Mathf.Cos(fFactor * Mathf.PI);
		OnUpdate(fValue);
	}

	// Puts the value at this point between start (0) and end (1).
	protected abstract void OnUpdate(float fValue);
}
