/*
 * On release, runs PlayerController cleanup and opens the online help page in the system browser.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour
{

    void OnPress(bool isDown)
	{
		if (isDown) return;

		PlayerController.CleanUp();

        Application.OpenURL("http://www.cylevel.net/index.php/component/content/article/15-about-joomla/245");
	}
}
