/*
 * Spell that blocks the target base for blockTime seconds while playing begin, idle and end
 * animations on the animated object, then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class LockAttackPower : MagicPower
{

    public GameObject animated;
    private float blockTime = 10f;
    public override void DoMagic (AttackableBase enemyBase)
    {
        enemyBase.Block(blockTime);
        animated.animation.Play("begin");
        StartCoroutine(WaitForIt());
    }
    
    IEnumerator WaitForIt()
    {
        yield return new WaitForSeconds(0.5f);
        animated.animation.Play("idle");
        // The waits add up as 0.5 + (blockTime - 1) + 0.5 = blockTime: with 10, end starts at 9.5
        // s and the object is destroyed at 10 s, matching the block.
        yield return new WaitForSeconds(blockTime - 1f);
        animated.animation.Play("end");
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }

    public override float GetCoolDown ()
    {
       return 20;
    }
}
