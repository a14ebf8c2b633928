/*
 * Scales GUI positions and sizes by screen width against a 1024-pixel reference, so InitResolution
 * must run before either Adjust method.
 */
using UnityEngine;

public class __AspectRatio
{
	public static float ratio;
	public static bool IsHD;

	public static void InitResolution()
	{
		// At 2048 pixels wide, ratio is 2.
		ratio = Screen.width / 1024.0f;
		IsHD = Screen.width > 1136;
	}

	public static void AdjustText (GUIText txt, float correctionY = 0)
	{
		Vector2 pos = txt.pixelOffset;
		pos.x *= ratio;
		pos.y *= ratio;
		// correctionY is added after scaling, so it is not multiplied by ratio.
		pos.y += correctionY;
		txt.pixelOffset = pos;
	}

	public static void AdjustTexture (GUITexture t, float correctionY = 0)
	{
		Vector2 pos;
		Rect r = t.pixelInset;
		pos.x = r.x * ratio;
		pos.y = r.y * ratio;
		pos.y += correctionY;
		r.x = pos.x;
		r.y = pos.y;
		r.width *= ratio;
		r.height = r.height * ratio;
		t.pixelInset = r;
	}
}
