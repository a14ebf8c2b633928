using UnityEngine;

/// <summary>
/// Holds the message to post once the Facebook login completes.
/// </summary>
public class SocialEvents : MonoBehaviour
{
	public string pendingMessage;
}
