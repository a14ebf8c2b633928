using System;
using UnityEngine;

/// <summary>
/// One objective dialog; enableEnemyAfterShow starts the enemy once this one is dismissed.
/// </summary>
[Serializable]
public class ObjectiveItem
{
    public string title;
    public string message;
    public bool waitForClick = true;
    public bool enableEnemyAfterShow = false;
}
