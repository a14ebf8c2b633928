/*
 * Component that only holds inspector data for one building's help entry: its name, description,
 * special description, upgrade count and attack power, an image for each of four civilizations,
 * and a named primary and secondary image per civilization.
 */
using UnityEngine;

public class BuildingHelp : MonoBehaviour
{
	public string buildName;
	public string description;
	public Texture greek;
	public Texture egypt;
	public Texture viking;
	public Texture norman;
	/// <summary>
	/// Defaults of two upgrades and attack power one hold unless the inspector sets other values.
	/// </summary>
	public int upgrades=2;
	public int attackPower=1;
	public string specialDescription;
	public Texture greekPrimary;
	public string greekPrimaryName;
	public Texture greekSecondary;
	public string greekSecondaryName;
	public Texture egyptPrimary;
	public string egyptPrimaryName;
	public Texture egyptSecondary;
	public string egyptSecondaryName;
	public Texture vikingPrimary;
	public string vikingPrimaryName;
	public Texture vikingSecondary;
	public string vikingSecondaryName;
	public Texture normanPrimary;
	public string normanPrimaryName;
	public Texture normanSecondary;
	public string normanSecondaryName;
}
