/// <summary>
/// World manager of the overworld mini encounters: holds the price multiplier of the travelling
/// merchants (night market).
/// </summary>
public class MiniEncounterManager : GameLogicManagerBase
{
	public float m_MerchantCostMultiplier = 1.2f;
}
