/// <summary>Which text table a UI element's keys come from; None means the strings are shown as they are.</summary>
public class FTKLocalizationUI
{
	public enum TableName
	{
		None,
	}
}
