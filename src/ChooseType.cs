/// <summary>
/// What a choose-reward option gives (MultiChoose.m_Choose, read by uiChooseRewardMenu.AcceptChooseReward).
/// </summary>
public enum ChooseType
{
	Life,
	Chaos,
	Scourge,
	Lore,
	Item,
}
