/*
 * Abstract base for the spell prefabs that Magic spawns: DoMagic applies the effect, GetCoolDown
 * feeds the HUD mana cycle, and sound plays on spawn.
 */
using UnityEngine;

public abstract class MagicPower : MonoBehaviour
{
    public AudioClip sound;
    public abstract void DoMagic(AttackableBase enemyBase);
    public abstract float GetCoolDown();
}
