/// <summary>
/// A front-end screen (lobby, load game, game configuration, waiting room). Show() gives it the input
/// focus; gaining focus shows it and closing hides it.
/// </summary>
public class uiScreen : FTKInputFocus
{
	public virtual void Show()
	{
		FTKInput.Instance.SetFocus(this, m_FirstSelected);
	}

	public override void OnPreSetFocus()
	{
		base.OnPreSetFocus();
		gameObject.SetActive(true);
	}

	public override void OnClose()
	{
		gameObject.SetActive(false);
		base.OnClose();
	}
}
