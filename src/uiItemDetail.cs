using UnityEngine;

/// <summary>
/// Item details as the item card shows them; Mode says where the card is shown (in a shop, with its price).
/// </summary>
public class uiItemDetail : MonoBehaviour
{
	public enum Mode
	{
		Shop,
	}
}
