/*
 * Keeps static lists of every registered building and, among them, the attackable bases, plus the
 * current selection. Grow adds growth to each Base whose growDelay has passed and returns an
 * "id,count:" entry for every Base. Select and Deselect clear all highlights before sending a base
 * or magic event. Restarting empties both lists, so objects must register again.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseManager
{
    
    public static Foundation selected;
    
    public static List<Foundation> builds = new List<Foundation>();
    public static List<AttackableBase> bases = new List<AttackableBase>();
    
    public static void Register (Foundation abase)
    {
        builds.Add (abase);
        if(abase is AttackableBase)
            bases.Add(abase as AttackableBase);
    }
    static void InternalDeselect ()
    {
        foreach (Foundation f in builds) {
            f.Selected(false);
        }
    }

    /// <summary>
    /// Example: growPerSecond 1 with additionalGrow 0.5 adds 1.5 every growDelay seconds; the
    /// report lists every Base, whether it grew this call or not.
    /// </summary>
    public static string Grow ()
    {
        string report = string.Empty;
        foreach (AttackableBase b in bases) {
            if(b is Base)
            {
                Base bb = (Base)b;
                if (Time.time - bb.lastUpdate >= bb.difficulty.growDelay) {
                
                    bb.Count += bb.difficulty.growPerSecond + bb.additionalGrow;
                
                    bb.lastUpdate = Time.time;
                }
                report+= b.customGlobalID + "," + b.count+":";
            }
        }
        return report;
    }
    
    public static bool IsSelected (Foundation f)
    {
        return selected == f;
    }
    
    public static void Deselect (Foundation fo)
    {
        // Every highlight is cleared whichever building is passed; the argument only chooses the
        // event type.
        InternalDeselect ();
        selected = null;
        if(fo is AttackableBase)
            EventManager.Notify(EventsEnum.BASE_DESELECTED,new object[]{fo});
        else
            EventManager.Notify(EventsEnum.MAGIC_DESELECTED,new object[]{fo});
    }
    
    public static void Restarting ()
    {
        builds.Clear ();
        bases.Clear ();
    }
    
    /// <summary>
    /// A null argument only clears highlights, leaving selected unchanged and sending no event.
    /// </summary>
    public static void Select (Foundation f)
    {
        InternalDeselect ();
        if (f != null) {
			f.Selected (true);
			selected = f;
			if(f is AttackableBase)
            	EventManager.Notify(EventsEnum.BASE_SELECTED,new object[]{f});
            else
                EventManager.Notify(EventsEnum.MAGIC_SELECTED,new object[]{f});
        }
    }
    
    public static Foundation GetBuilding (string id)
    {
        foreach (Foundation f in builds) {
            if (f.customGlobalID == id) {
                return f;
            }
        }
        return null;
    }
    
    public static AttackableBase GetBase (string id)
    {
        foreach (AttackableBase b in bases) {
            // Unlike GetBuilding, this match ignores case.
            if (b.customGlobalID.ToLower() == id.ToLower()) {
                return b;
            }
        }
        return null;
    }
}
