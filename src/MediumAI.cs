/*
 * Chooses moves for the medium computer opponent in the same order as EasyAI: the strongest
 * capable Enemy base as source, then the weakest same-civilization Player or Neutral base, then a
 * hard-attack entry, then the nearest of the weakest Neutral or Player bases. Its count and
 * distance limits are 10000, it asks for a frequency of 10, and CanCounterAttack is virtual so
 * HardAI can override it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MediumAI : AIInterface
{   
    string civilizationName;
    #region AIInterface implementation

    public void SetCivilizationName(string name)
    {
        civilizationName = name;
    }
    public Dictionary<AttackableBase,float> SelectSources (List<AttackableBase> bases)
    {
        AttackableBase source = null;
        float count = -1000;
        Dictionary<AttackableBase,float> dsources = new Dictionary<AttackableBase, float> ();
        
        foreach (AttackableBase b in bases) {
            if (b.canAttack && b.canSendTroops) {
                if (b.tag == "Enemy") {
                    if (b.count > count) {
                        count = b.count;
                        source = b;
                    }
                }
            }
        }
        if (source != null) {
            // The source gets a fixed weight of 75 regardless of its troop count.
            dsources.Add (source, 75);
        }

        return dsources;
    }
    public AttackableBase SelectTarget (AttackableBase[] hardAttackList,List<AttackableBase> bases, Dictionary<AttackableBase,float> sources)
    {
        float count = 10000;
        
        List<AttackableBase> bs = new List<AttackableBase> ();
        
        foreach (AttackableBase b in bases) {
            if (b.tag == "Player") {
                if(b.civilizationName == civilizationName)
                    bs.Add (b);
            }
        }
        if (bs.Count == 0) {
            foreach (AttackableBase b in bases) {
                if (b.tag == "Neutral") {
                    if(b.civilizationName == civilizationName)
                        bs.Add (b);
                }
            }
        }
        
        count = 10000;
        AttackableBase target = null;
        // Ties go to the later base because of <=; a base with more than 10000 troops is skipped.
        if (bs.Count > 0) {
            foreach (AttackableBase b in bs) {
                if (b.Count <= count) {
                    count = b.count;
                    target = b;
                }
            }
            return target;
        }
        
        // Returns the first entry not owned by Enemy; if every entry is Enemy-owned, selection
        // falls through.
        if (hardAttackList.Length > 0) {
            foreach (AttackableBase att in hardAttackList) {
                if(att.tag != "Enemy")
                    return att;
            }
        }
        
        count = 10000;
        foreach (AttackableBase b in bases) {
            if (b.tag == "Neutral" || b.tag == "Player") {
                if (b.count <= count) {
                    count = b.count;
                    target = b;
                }
            }
        }
        // target is also re-added by the loop, so duplicates are possible; they do not change
        // which base is nearest.
        bs.Add (target);
        foreach (AttackableBase b in bases) {
            if (b.tag == "Neutral" || b.tag == "Player") {
                if (b.count == target.count) {
                    bs.Add (b);
                }
            }
        }
        Vector3 source = Vector3.zero;
        // Only the first key is used; with no sources the distance is measured from the world
        // origin.
        foreach (AttackableBase s in sources.Keys) {
            source = s.transform.position;
            break;
        }
        
        // Any base farther than 10000 units is ignored, which leaves target null if every base is
        // that far.
        count = 10000;
        target = null;
        foreach (AttackableBase b in bs) {
            if (b == null)
                continue;
            float distance = Vector3.Distance (source, b.transform.position);
            if (distance < count) {
                target = b;
                count = distance;
            }
            
        }
        
        return target;
    }

    public virtual bool CanCounterAttack ()
    {
        return false;
    }

    public float GetAttackFrecuency ()
    {
        return 10;
    }
    #endregion
}
