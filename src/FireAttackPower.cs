/*
 * Spell that takes 10 from the target base's Count, with a cooldown of 20; Magic raises a negative
 * result to zero.
 */
using UnityEngine;

public class FireAttackPower : MagicPower
{
       
    public override void DoMagic (AttackableBase enemyBase)
    {
        enemyBase.Count -= 10;
    }
    
    public override float GetCoolDown ()
    {
       return 20;
    }
}
