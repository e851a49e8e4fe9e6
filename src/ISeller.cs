/// <summary>
/// Something the shop menu buys from and sells to (a POI with a stock; uiBuyMenuHud.m_Seller).
/// </summary>
public interface ISeller
{
	float GetCostMultiplier(CharacterOverworld _cow);
	string GetBuyMenuDisplayTitle();
}
