/*
 * Button component carrying an achievement message set in the Inspector.
 */
using UnityEngine;

public class TwitterButton : MonoBehaviour
{

    public string achievementMessage;
    
    void OnPress (bool d)
    {        
    }
}
