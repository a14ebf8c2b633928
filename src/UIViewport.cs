using UnityEngine;

/// <summary>
/// This script can be used to dynamically change a camera's rectangle in order to have it limited to the
/// specified area.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Update the rectangle workings every frame.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 topLeftPos = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 bottomRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Screen y grows upward, so bottomRight sets the lower edge: y 200 on an 800-pixel
			// screen gives 0.25.
			Rect rect = new Rect(topLeftPos.x / Screen.width, bottomRightPos.y / Screen.height,
				(bottomRightPos.x - topLeftPos.x) / Screen.width, (topLeftPos.y - bottomRightPos.y) / Screen.height);

			// Orthographic size follows the rect height, so a half-height viewport uses half of
			// fullSize.
			float size = fullSize * rect.height;
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
