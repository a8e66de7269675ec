using UnityEngine;

/// <summary>
/// This script makes it possible to set up a 3D camera viewport using 2D coordinates (screen, NGUI, etc).
/// You can attach this script to your camera and set the top-left and bottom-right 2D transforms, and the script
/// will automatically keep the camera's viewport in sync. Z coordinate is ignored.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;			// Camera that will be used as an anchor
	public Transform topLeft;			// Transform that will be used to calculate the top left corner
	public Transform bottomRight;		// Transform that will be used to calculate the bottom right corner
	public float fullSize = 1f;			// Camera size at which topLeft and bottomRight will be respected

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null)
			sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 worldMin = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 worldMax = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so x comes from the top-left marker and y from the
			// bottom-right one. For example, on a 1000x500 screen with markers at (100,400) and
			// (600,100), the rect is (0.1, 0.2, 0.5, 0.6).
			Rect rect = new Rect(
				worldMin.x / Screen.width,
				worldMax.y / Screen.height,
				(worldMax.x - worldMin.x) / Screen.width,
				(worldMin.y - worldMax.y) / Screen.height);

			// Scaling by the viewport height keeps on-screen object size the same as at full
			// height.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
