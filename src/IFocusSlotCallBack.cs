/// <summary>
/// Told by the main HUD when its spend-focus animation ends (or is cut off).
/// </summary>
public interface IFocusSlotCallBack
{
	void FocusSlotAnimateFinish(SlotSystemBase _slots);

	void FocusSlotAnimateInterrupt();
}
