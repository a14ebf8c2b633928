using UnityEngine;

/// <summary>
/// A level's veto on attacks: a base with one set asks it before sending troops.
/// </summary>
public abstract class AttackEvent : MonoBehaviour
{
	public abstract bool CanAttack(Foundation source, Foundation target);
}
