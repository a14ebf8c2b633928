/*
 * Spell that sets the target's difficulty.attack to 3 for 10 seconds, then restores the saved
 * value and destroys its own object.
 */
using UnityEngine;
using System.Collections;

public class IncreasePowerPower : MagicPower
{
    private float attack;
    
    public override void DoMagic (AttackableBase enemyBase)
    {
        StartCoroutine(WaitForIt(enemyBase));
    }
    
    IEnumerator WaitForIt(AttackableBase enemyBase)
    {
        attack = enemyBase.difficulty.attack;
        enemyBase.difficulty.attack = 3;
        yield return new WaitForSeconds(10f);
        enemyBase.difficulty.attack = attack;
        Destroy(gameObject);
    }
    
    public override float GetCoolDown ()
    {
       return 20;
    }
}
