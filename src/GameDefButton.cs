using UnityEngine.UI;

/// <summary>
/// One game-definition (adventure) button of the game configuration screen: clicking it makes that
/// definition the chosen one.
/// </summary>
public class GameDefButton : uiFTKButton
{
	public string m_GameDefName;
	public Text m_GameDefNameText;

	public void Select()
	{
		FTKInput.SetSelected(this);
	}

	public void OnClick()
	{
		uiStartGame.Instance.m_GameConfig.OnChangeValueGameDef(m_GameDefName);
	}
}
