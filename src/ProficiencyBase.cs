using UnityEngine;

/// <summary>
/// A proficiency's effect prefab (FTK_proficiencyCat.m_ProficiencyPrefab): the kind of effect it
/// has (its category), which immunities and the attack history are keyed by.
/// </summary>
public class ProficiencyBase : MonoBehaviour
{
	public enum Category
	{
		None,
		Poison,
		Curse,
		Stunned,
		Dazed,
		Fire,
		Lightning,
		Ice,
		StealGold,
		StealItem,
		Confuse,
		Scare,
		Death,
		Bleed,
	}

	public enum SubCategory
	{
		None,
	}

	public Category m_Category;
	public SubCategory m_SubCategory;
}
