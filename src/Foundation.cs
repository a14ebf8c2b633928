using UnityEngine;

/// <summary>
/// Base of every building (Base, Farm, Gates, Tower, Magic): troop count, entry point, selection
/// marks and the part every attack shares.
/// </summary>
public abstract class Foundation : MonoBehaviour
{
	public float count;
	public string customGlobalID = string.Empty;
	public Texture icon;
	public bool isUpgradeA;
	public bool isUpgradeB;
	public AttackEvent attackEvent;

	[HideInInspector] public Transform enterPoint;
	[HideInInspector] public UICheckbox selectedMenu;
	[HideInInspector] public GameObject selectionPlane;
	[HideInInspector] public ParticleEmitter selectionLines;

	public virtual void Start ()
	{
		enterPoint = transform.FindChild ("EnterPoint");
	}

	public Transform GetEnterPoint ()
	{
		return enterPoint;
	}

	public void Selected (bool selected)
	{
		if (selectionPlane != null)
			selectionPlane.active = selected;
		if (selectionLines != null)
			selectionLines.emit = selected;
	}

	/// <summary>
	/// Shared by every attack: a player's attack on an enemy building may provoke a counter-attack.
	/// </summary>
	public virtual void Attack (bool isEnemy, Foundation target)
	{
		if (!isEnemy && target != null && target.tag == "Enemy")
			EnemyController.BeingAttacked ();
	}

	/// <summary>
	/// A unit arrives: amount is added to the count (negative for damage). The buildings override it
	/// with their capture rules.
	/// </summary>
	public virtual void Affect (string attacker, string attackerCivilization, float amount, string conqueror, int layer, bool win)
	{
		count += amount;
	}

	public void Play (AudioClip clip)
	{
		audio.clip = clip;
		audio.volume = Preferences.GetFloat ("fxVolume", 1f);
		audio.Play ();
	}
}
