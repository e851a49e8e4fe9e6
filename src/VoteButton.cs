using System;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One choice of an encounter vote (VoteButtonContainer), on the same object as a UI Button. It may need an
/// item (m_AssociatedItem) and may be marked as the character's own skill. A click sends the option's name to
/// the vote FSM.
/// </summary>
public class VoteButton : uiFTKButton
{
	public enum VoteOption
	{
		Collect,
		Share,
		Pass,
		Equip,
		Use,
		Identify,
		Unlocked,
		Open,
		Knockdown,
		Destroy,
		Disarm,
		Proceed,
		Attempt,
		PartyHeal,
		DungeonRest,
		Ready,
		Shop
	}

	public VoteOption m_Option;
	[NonSerialized]
	public FTK_itembase.ID m_AssociatedItem = FTK_itembase.ID.None;
	public GameObject m_CharacterAbilityMark;
	[NonSerialized]
	public bool m_IsCharacterAbility;

	public override void Awake()
	{
		base.Awake();
		Button button = GetComponent<Button>();
		if (button)
		{
			button.onClick.AddListener(OnVote);
		}
	}

	/// <summary>
	/// Shows the skill mark when this choice uses the character's own skill (disarm, knock down, proceed).
	/// </summary>
	public void SetAsCharacterAbility(bool _on)
	{
		m_IsCharacterAbility = _on;
		if (m_CharacterAbilityMark)
		{
			m_CharacterAbilityMark.SetActive(_on);
		}
	}

	public void OnVote()
	{
		EncounterSessionMC.Instance.m_VoteFSM.SendEvent(m_Option.ToString());
	}
}
