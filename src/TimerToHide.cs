using UnityEngine;

/// <summary>
/// Hides its object a number of seconds (game time) after Reset(); used by the HUD's message
/// panel and the levels' hints. The hints (autoStart set) register with TipManager, which
/// restarts them at the game start and shows them again with "Show tips"; the message panel
/// clears autoStart and is restarted by the HUD alone.
/// </summary>
public class TimerToHide : MonoBehaviour
{
	public float time = 5f;
	public bool autoStart = true;

	float left = -1f;

	void Awake()
	{
		if (autoStart)
			TipManager.Register(this);
	}

	/// <summary>
	/// (Re)starts the countdown; it runs while the object is active.
	/// </summary>
	public void Reset()
	{
		left = time;
	}

	void Update()
	{
		if (left < 0f)
			return;
		left -= Time.deltaTime;
		if (left <= 0f)
		{
			left = -1f;
			gameObject.SetActive(false);
		}
	}
}
