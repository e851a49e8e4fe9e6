/*
 * Defines an exception that carries an integer code, which the stats classes set to 101 when
 * m_PlatformId matches no configured branch.
 */
using System;
using System.Runtime.Serialization;

namespace StatsAchievements
{
    public class StatsAchievementsException : Exception
	{
		public StatsAchievementsException () : base () {}

		public StatsAchievementsException (int _code, string _message) : base (_message)
		{
			code = _code;
		}

		public StatsAchievementsException (int _code, string _message, Exception _innerException) : base (_message, _innerException)
		{
			code = _code;
		}

		/// <summary>
		/// This serialization constructor does not restore code, which stays 0.
		/// </summary>
		protected StatsAchievementsException (SerializationInfo info, StreamingContext context) : base (info, context) {}

		public int code { get; set; }
	}
}
