/// <summary>Something that can give a tooltip: a short line and a longer explanation.</summary>
public interface IToolTipInfo
{
	string GetToolTip();
	string GetMoreToolTip();
}
