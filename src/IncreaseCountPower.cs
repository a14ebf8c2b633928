/*
 * Spell that adds 10 to the target base's Count, with a cooldown of 20; Magic then caps Count at
 * maxCount.
 */
using UnityEngine;

public class IncreaseCountPower : MagicPower
{
    public override void DoMagic (AttackableBase enemyBase)
    {
        enemyBase.Count += 10;
    }
    
    public override float GetCoolDown ()
    {
       return 20;
    }
}
