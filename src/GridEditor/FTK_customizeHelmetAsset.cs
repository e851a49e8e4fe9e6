namespace GridEditor
{
	public partial class FTK_customizeHelmet
	{
		public Helmet m_Helmet;
	}
}
