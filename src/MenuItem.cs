/*
 * Serializable menu entry edited in the Inspector: an icon mesh, a command string, and
 * non-selectable and enabled flags, with enabled defaulting to true.
 */
using UnityEngine;

[System.Serializable]
public class MenuItem
{
    public Mesh icon;
    public string command;
    public bool nonSelectable;
    public bool enabled = true;
}
