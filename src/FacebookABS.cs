using UnityEngine;


/// <summary>
/// Sharing stub: a post is printed, every other call does nothing and the session always counts
/// as valid.
/// </summary>
public class FacebookABS
{
    #region Interface
    public static void Init ()
    {

    }
    public static bool IsSessionValid ()
    {
        // Always true, so callers never enter a login flow.
        return true;
    }
    public static void Login ()
    {

    }
    
    public static void PostMessage (string message)
    {
        Debug.Log ("Facebook post: " + message);
    }
    #endregion

}
