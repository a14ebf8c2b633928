using System.Collections.Generic;

/// <summary>
/// Computer opponent rules used by EnemyController: where to attack from, what, and how often.
/// </summary>
public interface AIInterface
{
	void SetCivilizationName(string name);
	Dictionary<AttackableBase,float> SelectSources(List<AttackableBase> bases);
	AttackableBase SelectTarget(AttackableBase[] hardAttackList, List<AttackableBase> bases, Dictionary<AttackableBase,float> sources);
	bool CanCounterAttack();
	float GetAttackFrecuency();
}
