/*
 * Uses MediumAI's choices unchanged; its counter-attack override also returns false.
 */
using UnityEngine;

public class HardAI :MediumAI
{
    public override bool CanCounterAttack ()
    {
        return false;
    }

}
