/*
 * Coupon popup whose AddCoupon only destroys the popup by its object name.
 */
using UnityEngine;

public class MCouponPopup : MonoBehaviour
{

    private void AddCoupon()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefab(this.transform.name);
    }
	void OnDestroy()
	{

	}

}
