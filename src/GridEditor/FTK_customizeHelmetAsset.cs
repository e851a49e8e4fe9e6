namespace GridEditor
{
	public partial class FTK_customizeHelmet
	{
		/// <summary>
		/// The helmet asset: the rows hold its hair flags (the model is art, not in the project).
		/// </summary>
		public Helmet m_Helmet;
	}
}
