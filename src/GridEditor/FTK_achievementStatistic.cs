namespace GridEditor
{
	public partial class FTK_achievement
	{
		/// <summary>
		/// The statistic whose value m_TriggerStatisticValue sets the achievement off.
		/// </summary>
		public FTK_statistic.ID m_TriggerStatistic = FTK_statistic.ID.None;
	}
}
