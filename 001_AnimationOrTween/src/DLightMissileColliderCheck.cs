/*
 * Keeps the light missile's ChargeHitList in step with what is inside the beam. Objects tagged
 * CrashObject or Monster are added when they enter and removed when they leave, using the
 * DObjectState on their MotionState child.
 */
using UnityEngine;

public class DLightMissileColliderCheck : MonoBehaviour
{
	public DLightMissileStateControl StateCtrl;

	private void Start()
	{
	}

	private void Update()
	{
	}

	void OnTriggerEnter2D(Collider2D Col)
	{
		if (Col.tag == "CrashObject" || Col.tag == "Monster")
		{
			DObjectState CurObjectState = Col.transform.FindChild("MotionState").GetComponent<DObjectState>();
			// The Contains check keeps an object listed only once, even if it enters again.
			if (!StateCtrl.ChargeHitList.Contains(CurObjectState))
			{
				StateCtrl.ChargeHitList.Add(CurObjectState);
			}
		}
	}

	void OnTriggerExit2D(Collider2D Col)
	{
		if (Col.tag == "CrashObject" || Col.tag == "Monster")
		{
			DObjectState CurObjectState = Col.transform.FindChild("MotionState").GetComponent<DObjectState>();
			if (StateCtrl.ChargeHitList.Contains(CurObjectState))
			{
				StateCtrl.ChargeHitList.Remove(CurObjectState);
			}
		}
	}
}
