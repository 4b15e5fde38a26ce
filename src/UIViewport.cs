using UnityEngine;

/// <summary>
/// Allows you to set the viewport rectangle of the camera attached to the same object. Example can be found here:
/// http://www.tasharen.com/forum/index.php?topic=1637.msg7852#msg7852
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	private Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}
	
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Only topLeft's active state decides whether the camera renders.
			if (topLeft.gameObject.activeInHierarchy)
			{
				var tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				var br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Normalized 0..1 viewport; screen y grows upward, so bottomRight's y is the
				// bottom edge. Example: tl (100,600), br (500,200) on 1000x800 gives x 0.1, y
				// 0.25, w 0.4, h 0.5.
				var rect = new Rect(
					tl.x / Screen.width,
					br.y / Screen.height,
					(br.x - tl.x) / Screen.width,
					(tl.y - br.y) / Screen.height);

				// Orthographic size follows the rect height, so height 0.5 with fullSize 1 gives
				// size 0.5.
				var final = fullSize * rect.height;
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != final) mCam.orthographicSize = final;
				mCam.enabled = true;
			}
			else mCam.enabled = false;
		}
	}
}
