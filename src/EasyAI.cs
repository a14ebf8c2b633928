/*
 * Chooses moves for the easy computer opponent. SelectSources returns the Enemy base with the most
 * troops that can attack and send troops, weighted 75, or an empty map. SelectTarget prefers the
 * weakest Player base of its own civilization, then such a Neutral base, then the first non-Enemy
 * entry in hardAttackList, and otherwise the nearest of the weakest Neutral or Player bases. It
 * never counter-attacks and reports a frequency of 20.
 */
using UnityEngine;
using System.Collections.Generic;

public class EasyAI : AIInterface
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
        // Starting at -1000 lets any count qualify.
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
            dsources.Add (source, 75);
        }
        return dsources;
    }

    public AttackableBase SelectTarget (AttackableBase[] hardAttackList,List<AttackableBase> bases, Dictionary<AttackableBase,float> sources)
    {
        AttackableBase target = null;
        float count = 1000;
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
        
        // The <= lets a later base with an equal count replace an earlier one; counts above 1000
        // are never picked.
        if (bs.Count > 0) {
            foreach (AttackableBase b in bs) {
                if (b.Count <= count) {
                    count = b.count;
                    target = b;
                }
            }
            return target;
        }
        // This is reached only when no base matches the civilization name.
        if (hardAttackList.Length > 0) {
            foreach (AttackableBase att in hardAttackList) {
                if(att.tag != "Enemy")
                    return att;
            }
        }
        
        count = 1000;
        foreach (AttackableBase b in bases) {
            if (b.tag == "Neutral" || b.tag == "Player") {
                if (b.count <= count) {
                    count = b.count;
                    target = b;
                }
            }
        }
            
        // The weakest base is added here and then matched again by the loop, so it appears twice;
        // only the distance choice below decides.
        bs.Add (target);
        foreach (AttackableBase b in bases) {
            if (b.tag == "Neutral" || b.tag == "Player") {
                if (b.count == target.count) {
                    bs.Add (b);
                }
            }
        }
        // Distance is measured from the first source, or from the world origin when the sources
        // map is empty.
        Vector3 source = Vector3.zero;
        foreach (AttackableBase s in sources.Keys) {
            source = s.transform.position;
            break;
        }

        count = 100000;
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

    public bool CanCounterAttack ()
    {
        return false;
    }

    public float GetAttackFrecuency ()
    {
        return 20;
    }
    #endregion

}
