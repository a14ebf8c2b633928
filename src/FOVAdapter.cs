/*
 * On wake, sets the main camera's field of view from the first matching resolutions entry and
 * stores it in targetFOV.
 */
using UnityEngine;
using System;

public class FOVAdapter : MonoBehaviour {
	public FOVItem[] resolutions;	// 分辨率
	static public float targetFOV = 0;	// 目标FOV

	void Awake()
	{
		int width = Screen.width;		// 当前屏幕宽度
		float aspect = Camera.main.aspect;	// 当前屏幕宽高比
		// Aspects 1.6 to 1.78 count as 16:9; 1920x1080 gives 1.777.
		bool bAspectOK = (aspect >= 1.6 && aspect <= 1.78 );
		for (int i = 0; i < resolutions.Length; i++) {
			if(resolutions[i].screenWidth > 0 && resolutions[i].screenWidth == width) {
				float fov = resolutions[i].fielfOfView;
				Camera.main.fieldOfView = fov;
				targetFOV = fov;
				break;
			} else {
				// A 16:9 entry matches any in-range screen, so list order decides the winner.
				if(resolutions[i].aspect == AspectRatio.R16_9 && bAspectOK) {
					float fov = resolutions[i].fielfOfView;
					Camera.main.fieldOfView = fov;
					targetFOV = fov;
					break;
				}
			}
		}
	}
}

[Serializable]
public class FOVItem
{	
	public int screenWidth;
	public float fielfOfView;
	public AspectRatio aspect;
}
