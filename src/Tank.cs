/*
 * A HitAndGo with a life bar that shrinks as its power falls and keeps facing the main camera.
 * Start records the starting power as the maximum and the bar's full width, and UpdatePower
 * rescales the bar from those two values.
 */
using UnityEngine;

public class Tank : HitAndGo
{
	private Camera m_Camera;
	private GameObject lifeInd;
	private GameObject lifeParent;
	private float size;
	private float maxPower;

	public virtual void Start()
	{
		m_Camera = Camera.main;
		this.maxPower = power;
		lifeInd = transform.FindChild("LifeIndicator/Life").gameObject;
		lifeParent = transform.FindChild("LifeIndicator").gameObject;
		this.size = lifeInd.transform.localScale.x;
		audio.volume = Preferences.GetFloat("fxVolume", 1);
	}

	public override void UpdatePower()
	{
		// Until Start has found the bar, lifeInd is null and this check turns UpdatePower into a
		// no-op.
		if(lifeInd != null && lifeInd.transform != null)
		{
			// Width is linear in power: a full width of 2 with power 3 out of 6 gives 1.
			var targetScale = (power * size) / maxPower;
			var sc = lifeInd.transform.localScale;
			sc.x = targetScale;
			lifeInd.transform.localScale = sc;
		}
	}

	private void Update()
	{
		// The bar looks along the camera's back direction with the camera's up vector, so it stays
		// parallel to the screen.
		lifeParent.transform.LookAt(lifeParent.transform.position + m_Camera.transform.rotation * Vector3.back,
		                            m_Camera.transform.rotation * Vector3.up);
	}
}
