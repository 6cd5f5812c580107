/*
 * Each frame, snaps the object's local position to the origin whenever its local x reaches zero or
 * more.
 */
using UnityEngine;

public class DScrollHold : MonoBehaviour {

    private Transform myTransform;

    private void Start() {
        myTransform = transform;
    }

    private void Update() {
        if (myTransform.localPosition.x >= 0) {
            // Resets y and z as well, not only x.
            myTransform.localPosition = Vector3.zero;
        }
    }
}
