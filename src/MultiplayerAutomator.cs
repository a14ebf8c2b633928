/*
 * Applies remote multiplayer actions sent as colon-separated strings: attacks, upgrades, attack
 * percentages and changes of base owner. Each handler splits its message and looks buildings up by
 * name through BaseManager. It returns silently on too few fields, unknown names or numbers that
 * do not parse.
 */
using System;
using UnityEngine;

public class MultiplayerAutomator : MonoBehaviour
{ 
    public void Attack (string data)
    {
        if (data == null) return;
        // Format is source:target:sourceCount:targetCount, e.g. "B1:B2:12:8" sets B1's Count to 12
        // and B2's to 8, then B1 attacks B2; empty fields are removed, so later fields move left.
        string[] parts = data.Split(new string[]{":"}, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 4) return;
        string sourceBase = parts[0];
        string enemyBase = parts[1];
        string sourceCount = parts[2];
        string enemyCount = parts[3];
        
        
        Foundation source = BaseManager.GetBuilding(sourceBase);
        AttackableBase enemy = BaseManager.GetBase(enemyBase);
        
        float sourceValue, enemyValue;
        if (source == null || enemy == null
            || !float.TryParse(sourceCount, out sourceValue)
            || !float.TryParse(enemyCount, out enemyValue)) {
            return;
        }
        
        if (source is AttackableBase) {
            ((AttackableBase)source).Count = sourceValue;
        }
        
        if (enemy is AttackableBase) {
            enemy.Count = enemyValue;
        }
        
        source.Attack(true, enemy);
  
    }
    
    public void Upgrade (string data)
    {
        // data is just the base name; unknown names and buildings that are not a Base are ignored.
        Base b = BaseManager.GetBase(data) as Base;
        if (b == null) return;
        b.Upgrade();
    }
    
    public void SetAttackingPower (string data)
    {
        // Format name:percentage, e.g. "B3:0.5" sets B3's attackPercentage to 0.5.
        string[] parts = data.Split(new string[]{":"}, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 2) return;
        string baseType = parts[0];
        string value = parts[1];
        Base b = BaseManager.GetBase(baseType) as Base;  
        float percentage;
        if (b == null || !float.TryParse(value, out percentage)) return;
        b.attackPercentage = percentage;      
    }
    
    public void BaseChanged (string data)
    {
        string[] parts = data.Split(new string[]{":"}, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 2) return;
        string name = parts[0];
        string value = parts[1];
        Foundation f = BaseManager.GetBuilding(name);
        float count;
        if (f == null || !float.TryParse(value, out count)) return;
        // Marks the building as enemy-owned with the Enemy tag and layer 10 on its EnterPoint, the
        // same pair MultiplayerSetup gives enemy bases.
        f.tag = "Enemy";
        Transform enterPoint = f.transform.FindChild("EnterPoint");
        if (enterPoint != null) {
            enterPoint.gameObject.layer = 10;
        }
        
        if(f is AttackableBase) {
            AttackableBase ab = (AttackableBase)f;
            ab.Count = count;
            ab.ProcessColors();
        }
        
        // A building that has just changed owner is dropped from the current selection.
        if (BaseManager.IsSelected(f)) {
            BaseManager.Deselect(f);
        }
    }
      
}
