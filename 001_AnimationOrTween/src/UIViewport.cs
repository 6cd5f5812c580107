using UnityEngine;

/// <summary>
/// Attaching this script to cameras will make them recalculate their viewport relative to their parents,
/// making it possible for them to be nested. Regular cameras require that their viewport be defined in
/// either zero-to-one screen coordinates, or one-to-screen pixel coordinates. By using this script, it's
/// possible to have cameras pop in and out of screen space using zero-to-one coordinates.
/// You can attach 2 additional objects representing fixed corners. If that's done, then instead of getting
/// the size of the viewport from the parent, it will use the distance of the children instead.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera whose viewport will be used as a reference.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// If you want to use transforms to define the viewport size, create two objects:
	/// topLeft and bottomRight, position them accordingly and connect them to the script.
	/// </summary>

	public Transform topLeft, bottomRight;

	/// <summary>
	/// Orthographic size of this game object if the viewport will be 1x1 pixel in size at the time
	/// when the game object's scale is (1,1,1). In other words this is your fullscreen size.
	/// </summary>

	public float fullSize = 1f;

	/// <summary>
	/// Cached in Start and reused in every LateUpdate.
	/// </summary>
	Camera mCam;

	void Start ()
	{
		mCam = camera;
		// Falls back to the main camera when no source camera is assigned.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// Without both corner transforms, the viewport is left unchanged.
		if (topLeft != null && bottomRight != null)
		{
			Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so bottomRight gives the bottom edge and a.y - b.y gives the
			// height. For example, corners at screen (100,500) and (500,200) on a 1000x1000 screen
			// give the rect (0.1, 0.2, 0.4, 0.3).
			Rect rect = new Rect(a.x / Screen.width, b.y / Screen.height,
				(b.x - a.x) / Screen.width, (a.y - b.y) / Screen.height);

			// Orthographic size scales with the viewport's height fraction. For example, fullSize
			// 1 and height 0.3 give 0.3.
			float size = fullSize * rect.height;

			// Assigns only when a value changed.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
