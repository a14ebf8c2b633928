/*
 * Spell that raises the target's armor to 200 for 10 seconds and then puts back the armor value
 * read at cast time.
 */
using UnityEngine;
using System.Collections;

public class IncreaseArmorPower : MagicPower
{
    private int previous;
    public override void DoMagic (AttackableBase enemyBase)
    {
        previous = enemyBase.armor;
        enemyBase.armor = 200;
        StartCoroutine(WaitForEffect(enemyBase));
    }
    
    IEnumerator WaitForEffect(AttackableBase enemyBase)
    {
        yield return new WaitForSeconds(10);
        // A saved value of 200 occurs when, for example, a second cast lands within the first's 10
        // s; 40 is then restored so the boost does not stay permanent.
        if (previous == 200) previous = 40;
        enemyBase.armor = previous;
    }
    
    public override float GetCoolDown ()
    {
       return 30;
    }
}
