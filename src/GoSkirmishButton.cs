using UnityEngine;

public class GoSkirmishButton : MonoBehaviour
{


    public string loadLevel = string.Empty;

    void Press(bool isDown)
    {

        // Acts only on release; the release branch is empty.
        if (isDown) return;



    }
}
